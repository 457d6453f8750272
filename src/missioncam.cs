using UnityEngine;

public class missioncam : MonoBehaviour {
}
