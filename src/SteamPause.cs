/*
 * Freezes game time while the Steam overlay is open and restores the earlier time scale when it
 * closes. The object survives scene loads.
 */
using UnityEngine;
using Steamworks;

public class SteamPause : MonoBehaviour {

	private Callback<GameOverlayActivated_t> cbGameOverlay;
	float oldTimeScale;

	// Use this for initialization
	void Start () {
		if (SteamManager.Initialized) {
			cbGameOverlay = Callback<GameOverlayActivated_t>.Create(OnOverlay);
		}

		DontDestroyOnLoad(gameObject);
	}

	void OnOverlay(GameOverlayActivated_t cb)
	{
		if (cb.m_bActive != 0)
		{
			// Saving the scale lets closing the overlay return to whatever scale was active, not
			// always 1.
			oldTimeScale = Time.timeScale;
			Time.timeScale = 0;
		}
		else
		Time.timeScale = oldTimeScale;
	}
}
