using UnityEngine;

public class playsong : MonoBehaviour {


	public string songname;
	public float volume = 1;

	// Use this for initialization
	void Start () {

		// An already playing song is neither restarted nor has its volume reset.
		if (!bussounds.main.isSongPlaying(songname))
		{
						bussounds.main.PlayMusic (songname);
			bussounds.main.audio.volume = volume;
				}

		Destroy(this.gameObject);

	}

	// Update is called once per frame
	void Update () {
	
	}
}
