/*
 * Holds inspector-set arrays of layer textures and sprite renderers, with no behaviour.
 */
using UnityEngine;

public class Layers : MonoBehaviour {

    public Texture2D[] OriginalLayerTextures;
    public SpriteRenderer[] LayerSpriteRenderers;
}
