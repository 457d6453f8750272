using UnityEngine;

/// <summary>
/// The player's bus. speedup adds to boostMotor, which pushes the bus forward and wears off.
/// </summary>
public class drive : MonoBehaviour {

	public float boostMotor;

	public float MySpeed {
		get { return rigidbody.velocity.magnitude; }
	}

	void FixedUpdate () {
		rigidbody.velocity += transform.forward * boostMotor;
		boostMotor *= .9f;
	}
}
