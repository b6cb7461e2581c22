/*
 * Holds one spawn rectangle's corners, defaulting from (-7,-5) to (7,5).
 */
using UnityEngine;

public class SpawnRegion : MonoBehaviour
{
    public Vector2 MinGenerationRange = new Vector2(-7f, -5f);
    public Vector2 MaxGenerationRange = new Vector2(7f, 5f);
}
