/*
 * Keeps a particle emitter under any rigidbody touching this trigger. Emission is on while contact
 * lasts and off on exit, and a fizz sound plays at most once every 0.25 seconds.
 */
using UnityEngine;

public class SmokeLava : MonoBehaviour {

	public ParticleSystem pSys;

	float timer = 0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (timer > 0)
			timer-= Time.deltaTime;
	}

	void OnTriggerStay(Collider other)
	{
		if (other.attachedRigidbody != null)
		{
			pSys.emissionRate = 24;

			Vector3 pos = pSys.transform.position;
			pos.x = other.transform.position.x;
			pos.z = other.transform.position.z;

			pSys.transform.position = pos;

			// Update counts timer down, so after a fizz the next one waits until about 0.25
			// seconds of frames have passed.
			if (timer <= 0)
			{
				bussounds.main.PlaySound("fizz", other.transform.position);
				timer = .25f;
			}
		}
	}

	void OnTriggerExit()
	{
		pSys.emissionRate = 0;
	}
}
