/*
 * Types the text mesh's authored text one character at a time, with talk sounds. Jump shows the
 * whole text at once and Fire1 reloads the last world. When typing ends, control passes to the
 * textbox component and this one disables itself.
 */
using UnityEngine;

public class missiontext : MonoBehaviour {
	public string MissionInfo;

	int strindex = - 1;

	TextMesh tm;

	int ctr = 0;

	bool done = false;

	float talkTimer = 1;

	// Use this for initialization
	void Start () {

		tm = GetComponent<TextMesh>();
		// The authored text becomes the full message, and the mesh is then cleared so it can be
		// typed out.
		MissionInfo = tm.text;
		if (strindex == -1)
			tm.text = string.Empty;
		if (ProgressController.ShowedTextLast)
		{
			GetComponent<textbox>().enabled = true;
			enabled = false;
			done = true;
		}

	}
	
	// Update is called once per frame
	void FixedUpdate () {
	
		if (!done)
		{
			++ctr;
			talkTimer += Time.deltaTime;
			
			if (InputP.GetButtonDown("Jump"))
			{
				tm.text = MissionInfo;
				strindex = MissionInfo.Length;
			}
			else if (InputP.GetButton("Fire1"))
			{
				Application.LoadLevel(ProgressController.WorldName(ProgressController.LastWorld));
			}
			// ctr counts physics ticks, so a character is added every fourth tick. After Jump sets
			// strindex to the length, the next advance passes the end and sets done.
			if (ctr > 3)
			{
				ctr = 0;
				strindex++;
				
				
				if (strindex >= MissionInfo.Length)
					done = true;
				else
				{
					tm.text += MissionInfo[strindex];
					
					// Limits talk sounds to about one per 0.1 seconds; the integer
					// Random.Range(5,9) picks a suffix from 5 to 8.
					if (talkTimer > .1f)
					{
						bussounds.main.PlaySound("talk"+Random.Range(5,9));
						talkTimer = 0;
					}
				}
			}
		}
		else
		{
			GetComponent<textbox>().enabled = true;
			enabled = false;
		}
	}

	void preview()
	{
	}
}
