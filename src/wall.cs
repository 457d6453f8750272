/*
 * A breakable wall. When something enters its trigger it spawns a brick particle burst matching
 * its transform and material, and adds fare for a player or destroy hit. It then notifies its
 * parent, plays a sound chosen by type and destroys itself.
 */
using UnityEngine;

public class wall : MonoBehaviour {

	public int wallsoundtype;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		// -1 marks a wall that makes no effect, or one that has already broken (it is set at the
		// end).
		if (wallsoundtype == -1)
			return;
		if (other.tag == "NoDestroy")
			return;
		if (other.tag == "Player" || other.GetComponent<destroy>() != null)
		{
			fare.AddFairMultiTest(25, other);
		}

		GameObject g = Instantiate(EffectCollection.BrickExplosion) as GameObject;
        g.transform.position = transform.position;
        g.transform.rotation = transform.rotation;
        g.transform.localScale = transform.localScale;
        g.GetComponent<ParticleSystem>().renderer.material = renderer.material;
        if (transform.parent != null)
            transform.parent.SendMessage("CheckFloor");
        if (wallsoundtype == 0)
            bussounds.main.PlaySound("rocks" + Random.Range(1, 4), transform.position);
        if (wallsoundtype == 1)
            bussounds.main.PlaySound("shatter" + Random.Range(1, 4), transform.position);
        Destroy(gameObject);
        Destroy(g, 5);
		// Destroy is deferred, so setting -1 blocks a second trigger in the same frame.
		wallsoundtype = -1;
	}
}
