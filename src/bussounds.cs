using UnityEngine;

/// <summary>
/// Plays sounds and music by clip name, and stays across level loads so a song goes on.
/// </summary>
public class bussounds : MonoBehaviour {

	public static bussounds main;
	public AudioClip[] clips;

	void Awake () {
		main = this;
		DontDestroyOnLoad(gameObject);
	}

	AudioClip find (string name)
	{
		foreach (AudioClip c in clips)
			if (c.name == name)
				return c;
		return null;
	}

	public void PlaySound (string name)
	{
		audio.PlayOneShot(find(name));
	}

	public void PlaySound (string name, Vector3 position)
	{
		AudioSource.PlayClipAtPoint(find(name), position);
	}

	// Music plays on this object's own AudioSource.
	public void PlayMusic (string name)
	{
		audio.clip = find(name);
		audio.Play();
	}

	public bool isSongPlaying (string name)
	{
		return audio.isPlaying && audio.clip.name == name;
	}
}
