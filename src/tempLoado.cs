using UnityEngine;

public class tempLoado : MonoBehaviour {

	int mint = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		++mint;
		// The counter stops the load call after the ninth frame.
		if (mint < 10)
			Application.LoadLevel ("climb_the_building");
	
	}
}
