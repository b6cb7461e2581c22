/*
 * At Awake, wires the WipeMultilayer on this object with the original textures and renderers from
 * the scene's Layers object. It also passes in the sprite renderer on the calc object.
 */
using UnityEngine;


public class WipeLayerSetup : MonoBehaviour 
{
	void Awake () 
    {
        // A Layers object and a calc object must exist in the scene when this Awake runs.
        WipeMultilayer wipe = GetComponent<WipeMultilayer>();
        Layers layers = FindObjectOfType<Layers>();
		calc calc = FindObjectOfType<calc>();
        wipe.OriginalTexture = layers.OriginalLayerTextures;
        wipe.TargetTextureToColor = layers.LayerSpriteRenderers;
        wipe.TargetTextureToCalc = calc.GetComponent<SpriteRenderer>();
	}
}
