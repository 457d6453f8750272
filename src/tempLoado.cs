using UnityEngine;

public class tempLoado : MonoBehaviour {

	int frames = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		++frames;
		// The counter stops the load call after the ninth frame.
		if (frames < 10)
			Application.LoadLevel ("climb_the_building");
	
	}
}
