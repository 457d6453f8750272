using UnityEngine;

/// <summary>
/// A middle phase of the boss: while enabled, a drive body hitting it moves the fight on.
/// </summary>
public class Totem2 : MonoBehaviour {

	public totemBoss boss;

	void OnCollisionEnter (Collision other)
	{
		// Collision messages arrive while disabled too.
		if (enabled && other.rigidbody != null && other.rigidbody.GetComponent<drive>() != null)
		{
			enabled = false;
			boss.NextPhase();
		}
	}
}
