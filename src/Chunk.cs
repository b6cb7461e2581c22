/*
 * Remembers its local position at wake-up so reset can return it there before reuse.
 */
using UnityEngine;

public class Chunk : MonoBehaviour {

    private Vector3 spawnPosition;
	// Use this for initialization
	void Awake () {
        spawnPosition = transform.localPosition;
	}
	
    public void reset()
    {
        transform.localPosition = spawnPosition;
    }
}
