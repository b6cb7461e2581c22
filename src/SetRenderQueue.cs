/*
 * Gives this object's renderer, or else its particle system's renderer, its own copy of the shared
 * material with renderQueue applied, and destroys that copy in OnDestroy.
 */
using UnityEngine;

public class SetRenderQueue : MonoBehaviour
{
	Material	mMat;
	public int	renderQueue = 3000;

    // Use this for initialization
    void Start()
    {
		Renderer	renderer	= base.renderer;
		if (renderer == null)
		{
			ParticleSystem ps = GetComponent<ParticleSystem>();
			if (ps != null)
				renderer = ps.renderer;
		}
		if (renderer != null)
		{
			mMat			= new Material(renderer.sharedMaterial);
			mMat.renderQueue= renderQueue;
			renderer.material = mMat;
		}
    }

	void OnDestroy()
	{
		if (mMat != null)
			Destroy(mMat);
	}
}
