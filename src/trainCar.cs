using UnityEngine;

public class trainCar : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		audio.Play();
		// Offsets the loop by x so cars are out of sync. For example, x=-80 starts 2 s in.
		audio.time = Mathf.Abs(transform.position.x + 100) / 10 % audio.clip.length;

	}
	
	// Update is called once per frame
	void FixedUpdate () {
	
		// Moves at 30 units/s along +x while kinematic. Once physics takes over, the sound stops.
		if (rigidbody.isKinematic)
			rigidbody.MovePosition(rigidbody.position + Vector3.right*Time.deltaTime * 30);
		else
		{
			audio.Stop ();
			enabled = false;
		}
	}
}
