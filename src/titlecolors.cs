/*
 * Fades a sprite's color toward a random target, picking a new target every 31 frames. Each frame
 * closes 3 percent of the remaining gap.
 */
using UnityEngine;
using System.Collections;

public class titlecolors : MonoBehaviour {

	int timer;
	SpriteRenderer sr;
	Color next;

	// Use this for initialization
	void Start () {
	
		sr = GetComponent<SpriteRenderer>();

		sr.color = randomCol();
		next = randomCol();

	}
	
	void Update () {

		++timer;

		if (timer > 30)
		{
			next = randomCol();
			timer = 0;
		}
	
		sr.color = Color.Lerp(sr.color, next, .03f);
	}

	Color randomCol()
	{
		// Builds a color with one channel full, one random and one equal to 255 minus the random
		// one (for example 255, 100 and 155), then deals them to r, g and b in random order.
		ArrayList a = new ArrayList();

		a.Add((float) 255);
		float mid = UnityEngine.Random.Range(0, 255);
		a.Add(mid);
		a.Add(255 - mid);

		Color c = new Color(0,0,0);

		int ind = UnityEngine.Random.Range(0,3);
		c.r = (float) a[ind]/255;
		a.RemoveAt(ind);

		ind = UnityEngine.Random.Range(0,2);
		c.g = (float) a[ind]/255;
		a.RemoveAt(ind);

		c.b = (float) a[0]/255;

		return c;
	}
}
