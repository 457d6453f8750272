/*
 * Grows the box's vertical scale until it is open, then shows its info object; setting closing
 * shrinks it back. If the text was already shown, Start skips straight to the info.
 */
using UnityEngine;

public class boxtransition : MonoBehaviour {

	bool opening = true;
	public bool closing = false;

	public GameObject boxinfo;

	// Use this for initialization
	void Start () {

		if (ProgressController.ShowedTextLast)
		{
			boxinfo.SetActive(true);
			gameObject.SetActive(false);
			opening = false;
			closing = false;
		}

	}
	
	// Update is called once per frame
	void FixedUpdate () {
	
		if (opening)
		{
			// Steps of 0.025 per physics tick take 40 ticks to open from 0 to 1.
			if (transform.localScale.y < 1)
				transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.y + .025f);
			else
			{
				opening = false;	
				boxinfo.SetActive(true);
			}
		}
		else if (closing)
		{
			if (transform.localScale.y > 0)
				transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.y - .025f);
		}
	}
}
