// Stand-in for SteamManager, the script in the first scene that starts Steam: Initialized is true once
// one has woken, and while it lives.
using UnityEngine;

public class SteamManager : MonoBehaviour {
	static SteamManager instance;

	public static bool Initialized { get { return instance != null; } }

	void Awake()
	{
		instance = this;
	}
}
