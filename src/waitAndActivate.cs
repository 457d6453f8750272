/*
 * After a delay (1.5 seconds by default), activates the target object and deactivates this one.
 */
using UnityEngine;
using System.Collections;

public class waitAndActivate : MonoBehaviour {

	public GameObject go;
	public float time = 1.5f;

	// Use this for initialization
	void Start () {
		StartCoroutine("wait");
	}

	IEnumerator wait()
	{
		yield return new WaitForSeconds(time);
		go.SetActive(true);
		gameObject.SetActive(false);
	}	
}
