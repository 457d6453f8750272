using UnityEngine;

/// <summary>
/// Enabled when the mission text is done: starts the player's bus and points the camera at it.
/// </summary>
public class BusSetup : MonoBehaviour {

	public GameObject bus;

	void Start () {
		bus.SetActive(true);
		Camera.main.GetComponent<cam>().target = bus.transform;
	}
}
