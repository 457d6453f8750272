using UnityEngine;

/// <summary>
/// The fare counter, shown on this object's TextMesh.
/// </summary>
public class fare : MonoBehaviour {

	public static fare main;
	public int Amount;
	TextMesh tm;

	void Awake () {
		main = this;
		tm = GetComponent<TextMesh>();
	}

	void Update () {
		tm.text = Amount.ToString();
	}

	public void ForceAddFare (int n)
	{
		Amount += n;
	}

	public static void AddFairMultiTest (int n, Collider other)
	{
		main.ForceAddFare(n);
	}
}
