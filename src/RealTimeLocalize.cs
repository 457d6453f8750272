using UnityEngine;
using I2.Loc;

public class RealTimeLocalize : MonoBehaviour {

	Localize l;

	// Use this for initialization
	void Start () {
		l = GetComponent<Localize>();
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKeyDown(KeyCode.L))
		{
			print ("BARG!");
			// Pressing L makes the Localize component refresh its text, forced by true.
			l.OnLocalize(true);
		}
		
	}
}
