/*
 * Runs one wave of bus spawns once the main camera has a target. Each clone of the first child
 * waits a shorter delay than the last. When buses destroyed reach the wave size, the win UI is
 * enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class spawnBandits : MonoBehaviour {
	public static spawnBandits main;
	public winui wui;
	int phase = 0;
	int bussesLeft = 1;
	int[] busPhases = new int[] {9};
	float timetill = 5;
	// Use this for initialization
	void Start () {
		main = this;
		StartCoroutine("WaitForStart");
		// bussesLeft starts at the wave size (9), and BusDied counts it down.
		bussesLeft = busPhases[0];
	}

	IEnumerator WaitForStart()
	{
		while (Camera.main.GetComponent<cam>().target == null)
		{
			yield return new WaitForFixedUpdate();
		}
		// phase++ moves past the only entry in busPhases.
		StartCoroutine ("spawnN", busPhases[phase++]);
	}

	public void BusDied()
	{
		bussesLeft--;
		if (bussesLeft <= 0)
		{
			wui.enabled = true;
		}
		fare.main.ForceAddFare (-1);
	}
		
	IEnumerator spawnN (int n)
	{
		fare.main.Amount = n;
		while (n > 0)
		{
			Transform t = transform.GetChild(0);
			GameObject go = Instantiate(t.gameObject, t.position, Quaternion.identity) as GameObject;
			Rigidbody r = go.GetComponent<Rigidbody>();
			StartCoroutine("checkRigidbody",r);
			go.SetActive(true);
			yield return new WaitForSeconds(timetill);
			// The delay drops 0.3 after each spawn (5, 4.7, 4.4 and so on) and stops shrinking
			// once it is 1.5 or less.
			if (timetill > 1.5f)
				timetill -= .3f;
			n--;
		}

	}

	/// <summary>
	/// The clone keeps its constraints until it falls to y 0 or below; then all axes are freed.
	/// </summary>
	IEnumerator checkRigidbody (Rigidbody r)
	{
		while (r.position.y > 0)
		{
			yield return new WaitForFixedUpdate();
		}
		r.constraints = RigidbodyConstraints.None;
	}
}
