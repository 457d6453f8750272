/*
 * A vault that breaks open when a driving vehicle hits it faster than 90. It shows the explosion
 * and money, lets the handle and dial fall, plays two sounds and removes itself. Slower hits, and
 * every stay and exit contact, push the body away, lift it and spin it.
 */
using UnityEngine;

public class vault : MonoBehaviour {
	public GameObject particleExplosion;
	public GameObject themoney;
	public GameObject handle;
	public GameObject dial;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision other)
	{
		// drive is looked up on the colliding object itself, not on its rigidbody's object.
		drive d = other.gameObject.GetComponent<drive>();
		if (d != null && d.MySpeed > 90)
		{
			particleExplosion.SetActive(true);
			themoney.SetActive(true);
			handle.rigidbody.isKinematic = false;
			dial.rigidbody.isKinematic = false;
			bussounds.main.PlaySound("kaching");
			bussounds.main.PlaySound("metal 2");
			Destroy (gameObject);
		}
		else
		{
			Vector3 dif = other.transform.position - transform.position;
			dif.y = 0;
			other.rigidbody.AddForce(dif * 40000);
			other.rigidbody.AddForce(Vector3.up * 80000);
			other.rigidbody.AddRelativeTorque(Vector3.right * 100000);
		}
	}

	
	/// <summary>
	/// Unlike enter, stay and exit push any colliding body without checking for drive.
	/// </summary>
	void OnCollisionStay(Collision other)
	{
		
		Vector3 dif = other.transform.position - transform.position;
		dif.y = 0;
		other.rigidbody.AddForce(dif * 40000);
		other.rigidbody.AddForce(Vector3.up * 80000);
		other.rigidbody.AddRelativeTorque(Vector3.right * 100000);
	}
	void OnCollisionExit(Collision other)
	{
		Vector3 dif = other.transform.position - transform.position;
		dif.y = 0;
		other.rigidbody.AddForce(dif * 40000);
		other.rigidbody.AddForce(Vector3.up * 80000);
		other.rigidbody.AddRelativeTorque(Vector3.right * 100000);
	}
}
