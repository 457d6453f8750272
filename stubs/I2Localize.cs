// Stand-in for the I2 Localization package (I2.Loc): Localize sets its object's TextMesh to its term's
// translation in the current language. The translations and the current language are the scene's data.
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc;

public static class LocalizationManager {
	public static string CurrentLanguage;
	// term -> language -> text
	public static Dictionary<string, Dictionary<string, string>> Terms = new Dictionary<string, Dictionary<string, string>>();
}

public class Localize : MonoBehaviour {
	public string Term;
	string localizedIn;

	// Without Force, nothing changes while the language is the one it last localised in.
	public void OnLocalize(bool Force = false)
	{
		if (!Force && localizedIn == LocalizationManager.CurrentLanguage)
			return;
		localizedIn = LocalizationManager.CurrentLanguage;
		GetComponent<TextMesh>().text = LocalizationManager.Terms[Term][localizedIn];
	}
}
