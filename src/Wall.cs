using UnityEngine;

/// <summary>
/// Marks a collider as a wall of the play area; enemies and fireballs look for it on a hit.
/// </summary>
public class Wall : MonoBehaviour
{

}
