using UnityEngine;

public class cam : MonoBehaviour {

	public Transform target;
}
