/*
 * Swaps the sprite between its starting image and the assigned one every half second, forever,
 * hiding the button on the first image and showing it on the second.
 */
using UnityEngine;
using System.Collections;

public class SharkAnim : MonoBehaviour {

	public Sprite other;
	public GameObject button;
	Sprite current;

	SpriteRenderer sr;

	// Use this for initialization
	void Start () {
		sr = GetComponent<SpriteRenderer>();
	
		current = sr.sprite;

		StartCoroutine(anim());
	}
	
	IEnumerator anim () {


			while (true)
			{
			button.SetActive(false);
			sr.sprite = current;
			yield return new WaitForSeconds(.5f);
			button.SetActive(true);
			sr.sprite = other;
			yield return new WaitForSeconds(.5f);
			}
	}
}
