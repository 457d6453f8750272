using UnityEngine;

public class explosion2d : MonoBehaviour {

	public bool isBus;

	// Use this for initialization
	void Start () {
	
		if (isBus)
		{
			// The bus flies right at 20 with a fixed clockwise spin, while other pieces get random
			// speed and spin.
			rigidbody2D.velocity = Vector2.right * 20;
			rigidbody2D.angularVelocity = -30;
		}
		else
		{	
			rigidbody2D.velocity = Vector2.right * Random.Range (4f,10f);
			rigidbody2D.angularVelocity = Random.Range (-200f,200f);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
