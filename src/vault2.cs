/*
 * Breaks open when a driving vehicle hits it faster than 90, showing the explosion and money,
 * playing two sounds and removing itself. Slower hits, and every stay and exit contact, push the
 * body away horizontally, lift it and spin it.
 */
using UnityEngine;

public class vault2 : MonoBehaviour {
	public GameObject particleExplosion;
	public GameObject themoney;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision other)
	{
		drive d = other.gameObject.GetComponent<drive>();
		if (d != null && d.MySpeed > 90)
		{
			particleExplosion.SetActive(true);
			// Destroy only takes effect later, so the collider is turned off now to stop further
			// contacts in the meantime.
			collider.enabled = false;
			themoney.SetActive(true);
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

	
	void OnCollisionStay(Collision other)
	{
		
		// The push grows with horizontal offset: a body 3 units away gets 120000 sideways force
		// plus 80000 upward.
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
