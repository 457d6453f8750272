/*
 * Throws any vehicle that has a drive component. On collision enter, stay and exit it pushes the
 * body away horizontally, lifts it and spins it about its local x axis.
 */
using UnityEngine;

public class timcurium : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only objects whose rigidbody carries drive are thrown; anything else returns here.
	/// </summary>
	void OnCollisionEnter(Collision other)
	{
		if (other.rigidbody.gameObject.GetComponent<drive>() == null)
			return;

		// With y flattened, the push grows with horizontal distance. For example, a body 2 units
		// away gets 80000 sideways force on top of the fixed 80000 upward.
		Vector3 dif = other.transform.position - transform.position;
		dif.y = 0;
		other.rigidbody.AddForce(dif * 40000);
		other.rigidbody.AddForce(Vector3.up * 80000);
		other.rigidbody.AddRelativeTorque(Vector3.right * 100000);
	}

	
	void OnCollisionStay(Collision other)
	{

		if (other.rigidbody.gameObject.GetComponent<drive>() == null)
			return;
		
		Vector3 dif = other.transform.position - transform.position;
		dif.y = 0;
		other.rigidbody.AddForce(dif * 40000);
		other.rigidbody.AddForce(Vector3.up * 80000);
		other.rigidbody.AddRelativeTorque(Vector3.right * 100000);
	}
	void OnCollisionExit(Collision other)
	{
		
		if (other.rigidbody.gameObject.GetComponent<drive>() == null)
			return;
		
		Vector3 dif = other.transform.position - transform.position;
		dif.y = 0;
		other.rigidbody.AddForce(dif * 40000);
		other.rigidbody.AddForce(Vector3.up * 80000);
		other.rigidbody.AddRelativeTorque(Vector3.right * 100000);
	}
}
