using UnityEngine;

public class starttorque : MonoBehaviour {

	public Vector3 vel;

	// Use this for initialization
	void Start () {
	
		// This is applied once. The spin is not kept up afterwards.
		rigidbody.angularVelocity = vel;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
