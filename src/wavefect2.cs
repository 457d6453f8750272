/*
 * Bobs a sprite on a sine wave centred on -15 plus its offset and drifts it along its own x axis.
 * Its alpha is 1 at phase 0 and falls to 0 at π.
 */
using UnityEngine;

public class wavefect2 : MonoBehaviour {

	float updown;
	float rot;
	public float up2;
	SpriteRenderer sr;

	// Use this for initialization
	void Start () {
		
		updown = Random.Range (1, Mathf.PI * 2);
		
		rot = Random.Range(-.05f,.05f);
		
		sr = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
		updown+=.01f;
		
		Vector3 pos = transform.position;
		pos.y = 5 * Mathf.Sin (updown) -15 + up2;
		updown %= Mathf.PI * 2;
		
		transform.position = pos;
		transform.Translate(rot*Vector3.right);
		
		Color q = sr.color;
		// For example, phase π/2 gives alpha |0.5 - 1| cubed, which is 0.125.
		q.a = updown/Mathf.PI;
		q.a = Mathf.Abs (q.a - 1);
		q.a *= q.a * q.a;
		sr.color = q ;
	}
}
