// Stand-in for the Steamworks.NET library (Steamworks) and the Steam client behind it: Callback<T>.Create
// registers a handler for a callback type, and Post, the client's part, hands a callback to the handlers
// registered for its type, as the client does when its overlay opens or closes. A handler goes with the
// object that holds it, as a real callback goes with its holder.
using System;
using System.Collections.Generic;

namespace Steamworks;

public struct GameOverlayActivated_t {
	public byte m_bActive;
}

public class Callback<T> {
	static List<Action<T>> handlers = new List<Action<T>>();

	public static Callback<T> Create(Action<T> handler)
	{
		handlers.Add(handler);
		return new Callback<T>();
	}

	public static void Post(T callback)
	{
		handlers.RemoveAll(h => h.Target as UnityEngine.Object == null);
		foreach (Action<T> h in handlers.ToArray())
			h(callback);
	}
}
