/*
 * Destroys its own object once the Slice tween finishes.
 */
using UnityEngine;

public class WolverineKnives : GeneratableObject
{
    public UnityTweenPosition Slice;

    void Start ()
    {
        Slice.onFinished.Add(new EventDelegate(delegate ()
        {
            Destroy(gameObject);
        }));
    }
}
