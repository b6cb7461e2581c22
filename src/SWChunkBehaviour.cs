using UnityEngine;

public class SWChunkBehaviour : MonoBehaviour {

    [SerializeField]
    private ChunkControl chunkcontrol;

	void OnEnable()
    {
        // Chunks respawn with new random forces every time this object is enabled.
        chunkcontrol.CreateChunks();
    }
    void OnDisable()
    {
    }
}
