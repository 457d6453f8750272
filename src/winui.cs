using UnityEngine;

/// <summary>
/// Enabled when the mission is won: shows the end box, whose text is typed again.
/// </summary>
public class winui : MonoBehaviour {

	public GameObject endBox;

	void Start () {
		ProgressController.ShowedTextLast = false;
		endBox.SetActive(true);
	}
}
