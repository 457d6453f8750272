/*
 * Drives a kinematic train car along x at 30 units per second. Passing the far bound moves it back
 * by the span between left and right. Once it is no longer kinematic it stops its sound and
 * disables itself.
 */
using UnityEngine;

public class trainCar2 : MonoBehaviour {
	public float left;
	public float right;
	Vector3 dir;

	public bool goingBackwards;

	// Use this for initialization
	void Start () {
		
		audio.Play();
		// Offsets playback by x position so cars along the track sound out of step; x 0 gives 10
		// seconds, modulo the clip length.
		audio.time = Mathf.Abs(transform.position.x + 100) / 10 % audio.clip.length;
		print (transform.position.x + " " + audio.time);

		if (goingBackwards)
			dir = Vector3.left;
		else
			dir = Vector3.right;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
		if (rigidbody.isKinematic)
		{
			rigidbody.MovePosition(rigidbody.position + dir*Time.deltaTime * 30);
			if (!goingBackwards)
			{
			if (transform.position.x > right)
			{
				// Shifting by the whole span keeps any overshoot: with left -100 and right 100, x
				// 101 becomes -99.
				transform.position += Vector3.left*(right - left);
			}
			}
			if (goingBackwards)
			{
				if (transform.position.x < left)
				{
					transform.position += Vector3.right*(right - left);
				}
			}
		}
		else
		{
			audio.Stop ();
			enabled = false;
		}
	}
}
