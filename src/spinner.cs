using UnityEngine;

public class spinner : MonoBehaviour {

	public float speed = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// speed is in degrees per second about the local Y axis.
		transform.Rotate(0, speed * Time.deltaTime,0);
	}
}
