/*
 * Scatters 60 wave clones in a ring between the minimum and maximum distance around this object.
 * Each gets a random angle and a random height offset up to up2.
 */
using UnityEngine;

public class wavegen : MonoBehaviour {

	public GameObject wave;
	public float minRange = 750;
	public float maxRange = 1100;

	public float up2;

	// Use this for initialization
	void Start () {
	
		for (int a = 0; a < 60;++a)
		{
			GameObject g = Instantiate(wave) as GameObject;
			g.transform.position = transform.position + Vector3.forward * Random.Range(minRange,maxRange);
			g.transform.RotateAround(transform.position, Vector3.up, Random.Range(0,360));
			// The wave prefab must carry a waveeffect component, or this lookup fails.
			g.GetComponent<waveeffect>().up2 = Random.Range(0,up2);
		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
