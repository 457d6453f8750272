/*
 * Boss phase that turns toward a target and fires two loops. One drops a bomb, then a TNT, a
 * second apart. The other fires ten quick shots, then slower shots forever. A driving vehicle
 * hitting it spawns an explosion, enables the win UI and destroys the parent object.
 */
using UnityEngine;
using System.Collections;

public class totem4 : MonoBehaviour {

	public GameObject bombObj;
	public GameObject tnt;
	public GameObject shotso2;
	public GameObject shotso3;
	public winui wui;
	public Transform target;
	public GameObject explosion;

	// Use this for initialization
	void Start () {
		StartCoroutine("shooot");
		StartCoroutine ("shooot2");
	}


	IEnumerator shooot ()
	{
		while (true)
		{
			yield return new WaitForSeconds(1f);
			(Instantiate(bombObj, transform.position + Vector3.down * 15 + transform.forward * 11, transform.rotation) as GameObject).SetActive(true);
			yield return new WaitForSeconds(1);
			// Each TNT clone is removed 30 seconds after it spawns.
			GameObject go = (Instantiate(tnt, transform.position + Vector3.down * 3 + transform.forward * 11, transform.rotation) as GameObject);
			go.SetActive(true);
			Destroy(go, 30);
		}
	}

	IEnumerator shooot2 ()
	{
		// The ten opening shots 0.25 seconds apart last 2.5 seconds before the 2.5 second cadence
		// starts.
		int ind = 0;
		while (ind < 10)
		{
			(Instantiate(shotso3, transform.position + Vector3.down * 18, transform.rotation) as GameObject).SetActive(true);
			yield return new WaitForSeconds(.25f);
			++ind;
		}
		while (true)
		{
			(Instantiate(shotso2, transform.position + Vector3.down * 18, transform.rotation) as GameObject).SetActive(true);
			yield return new WaitForSeconds(2.5f);
		}
	}

	void FixedUpdate ()
	{
		// LookAt gives the full facing; pitch is then zeroed, and only 5 percent of the change is
		// blended in per tick, so the turn is gradual.
		Quaternion backup = transform.rotation;
		transform.LookAt(target.position);
		Vector3 next = transform.rotation.eulerAngles;
		next.x = 0;
		transform.rotation = Quaternion.Slerp(backup, Quaternion.Euler(next), .05f);
	}

	void OnCollisionEnter(Collision other)
	{
		// Unity sends collision messages to disabled behaviours too, so the enabled check keeps a
		// phase that is not yet active from ending the fight.
		if (enabled && other.collider.attachedRigidbody != null && other.collider.attachedRigidbody.gameObject.GetComponent <drive>() != null)
		{
			(Instantiate (explosion, transform.position, Quaternion.identity) as GameObject).SetActive(true);
			wui.enabled = true;
			Destroy(transform.parent.gameObject);
		}
	}
}
