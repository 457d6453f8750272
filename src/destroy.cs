using UnityEngine;

/// <summary>
/// Marks an object whose hits on a wall score fare like the player's.
/// </summary>
public class destroy : MonoBehaviour {
}
