using UnityEngine;

public class MissionResults : MonoBehaviour {

	public static string loadNext;

	void Update () {
		if (InputP.GetButtonDown("Jump"))
			Application.LoadLevel(loadNext);
	}
}
