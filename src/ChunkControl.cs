/*
 * Reactivates a fixed set of chunk pieces at their saved positions and flings each one with a
 * random force scaled by this object's mass; DisableChunks hides them again.
 */
using UnityEngine;

public class ChunkControl : MonoBehaviour {

    [SerializeField]
    private Chunk[] chunks;
	public void CreateChunks()
    {

        foreach (Chunk c in chunks)
        {
            c.reset();
            c.gameObject.SetActive(true);
            AddForcetoChildChunk(c);
        }
	}
    public void DisableChunks()
    {
        foreach (Chunk c in chunks)
        {
            c.gameObject.SetActive(false);
        }
    }
    private void AddForcetoChildChunk(Chunk c)
    {
        // Example: mass 2 gives randomX in -200..200, and randomX -150 pushes (-150, 300) and
        // spins at -150; the upward part is never negative.
        float randomX = Random.Range( -100f * rigidbody2D.mass, 100f * rigidbody2D.mass);
        Rigidbody2D chunkrigidbody = c.GetComponent<Rigidbody2D>();
        chunkrigidbody.AddForce(new Vector2(randomX, System.Math.Abs(randomX*2)));
        chunkrigidbody.angularVelocity = randomX;
    }
}
