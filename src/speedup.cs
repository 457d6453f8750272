using UnityEngine;

public class speedup : MonoBehaviour {

	public float speedAmt;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay(Collider other)
	{
		drive d = other.attachedRigidbody.GetComponent<drive>();
		// This adds again on every stay step, so boost grows with time inside. Nothing is added
		// while paused.
		if (d != null && Time.timeScale != 0)
		{
			d.boostMotor += .15f;
		}
	}
}
