/*
 * Each frame steps toward TargetPosition by at most Speed units, without overshooting; the step
 * does not scale with frame time.
 */
using UnityEngine;

public class MoveToAutoUpdate : MonoBehaviour {

    public Vector2 TargetPosition;
    public float Speed = 1;

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, TargetPosition, Speed);
    }
}
