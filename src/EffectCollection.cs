using UnityEngine;

public class EffectCollection : MonoBehaviour {

	public static GameObject BrickExplosion;
	public GameObject brickExplosion;

	void Awake () {
		BrickExplosion = brickExplosion;
	}
}
