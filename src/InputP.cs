using UnityEngine;

public class InputP {

	public static bool GetButtonDown (string name)
	{
		return Input.GetButtonDown(name);
	}

	public static bool GetButton (string name)
	{
		return Input.GetButton(name);
	}
}
