/*
 * Plays a splash sound when something enters the water. While it stays, spawns a splash at its
 * horizontal position on the water height every fifth stay call, each removed after 5 seconds.
 */
using UnityEngine;

public class watersplasher : MonoBehaviour {

	public GameObject splash;

	int ctr = 0;

	public float ysplash = - 35;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
        bussounds.main.PlaySound("splash-04", other.transform.position);
	}

	void OnTriggerStay(Collider other)
	{
		// ctr is shared by every object inside, so splashes are spread across all of them.
		if (ctr <= 0)
		{
			Vector3 pos = other.transform.position;
			pos.y = ysplash;
			GameObject go = Instantiate(splash,pos,splash.transform.rotation) as GameObject;
			go.SetActive(true);
			Destroy(go,5);
			ctr = 4;
		}
		else
			ctr--;
	}
}
