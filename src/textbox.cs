/*
 * After the mission text, waits for Jump. In an end box it queues the last world and loads the
 * results scene. Otherwise it marks the text shown, swaps the mission camera for bus setup and
 * hides the text. Fire1 reloads the last world.
 */
using UnityEngine;

public class textbox : MonoBehaviour {
	public Animator a;
	public missioncam c2;
	public BusSetup b;
	public GameObject textWhole;
	public bool end;

	// Use this for initialization
	void Start () {
	
		if (a != null)
			a.enabled = false;


	}
	
	void OnEnable () {
	 
		// If the text was shown before, enabling this component applies the same camera and setup
		// switch at once.
		if (ProgressController.ShowedTextLast)
		{
			c2.enabled = false;
			b.enabled = true;
			textWhole.SetActive (false);
		}
	}

	void Update()
	{
		if (InputP.GetButtonDown("Jump"))
		{
			if (end)
			{
				MissionResults.loadNext = ProgressController.WorldName(ProgressController.LastWorld);
				Application.LoadLevel("MissionResults");
			}
			else
			{
				ProgressController.ShowedTextLast = true;
				c2.enabled = false;
				b.enabled = true;

				enabled = false;

				textWhole.SetActive(false);
			}
		}
		else if (InputP.GetButton("Fire1"))
		{
			Application.LoadLevel(ProgressController.WorldName(ProgressController.LastWorld));
		}
	}
}
