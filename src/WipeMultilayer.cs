/*
 * Tracks wiping over stacked sprite layers. Start resets the layer index and textures, then
 * subscribes PaintOnSpot to the WipeObject's OnWipe. Each wipe paints one segment into the calc
 * texture, which is used only to measure coverage, and into the current visible layer. Every few
 * calls it averages the calc texture and reports the percentage. At the threshold it hides the
 * layer and advances, or ends gameplay after the last layer. currentLayerIndex is static and is
 * shared by every instance.
 */
using UnityEngine;

public class WipeMultilayer : MonoBehaviour
{
	/// <summary>
	/// Coverage threshold against Mathfx.averageColour of the calc texture; the editor uses
	/// TestPercent instead.
	/// </summary>
	const float PRECENTAGE_TO_WIPE = 0.93f;
	public bool canResetImage = true;
	public bool canResetIndex = true;

	public float CalcMultiplier = 0.5f;
	public float BrushSize = 0.6f;
	public float BrushHardness = 100f;

	public Color ColorToColor = Color.clear;
    public Color OverlayColor = new Color(1f, 1f, 1f, 0.75f);

	public Texture2D[] OriginalTexture;
    public SpriteRenderer[] TargetTextureToColor;
    public SpriteRenderer TargetTextureToCalc;
	
	/// <summary>
	/// Example with 2: the counter is compared before it is incremented, so the 4th call sees 3
	/// &gt; 2 and measures coverage, then resets to 0.
	/// </summary>
	public int CoverageFrameSkip = 2;

    //For debug unity editor
    public float TestPercent = PRECENTAGE_TO_WIPE;

	private Vector2 imageWorldSize = Vector2.zero;
	private float coverage, calcRatio;
	private int coverageFrameSkip;
    /// <summary>
    /// Static, so it keeps its value across scene loads unless canResetIndex lets Start zero it.
    /// </summary>
    private static int currentLayerIndex = 0;
    private int totalNoofLayers {
        get {
            return TargetTextureToColor.Length;
        }
    }
    private WipeObject m_wipe_object;
	private SpriteRenderer wipe_sprite_renderer;
	private Vector2 screenSize, screenWorldSize, imageToWorldScale, imageToWorldScreenDiff;

	public void Start()
	{
		if (canResetIndex) 
		{
			m_reset_index();
		}
        m_reset_image();

        m_wipe_object = GetComponent<WipeObject>();

        if (m_wipe_object == null)
        {
            Debug.LogError("No WipeObject was found!");
        }
        m_wipe_object.OnWipe += PaintOnSpot;
        screenSize = new Vector2(Screen.width, Screen.height);
        // Captured once; calculateRatios derives its scales from this value.
        screenWorldSize = StretchToFitScreen.WorldScreenSize;
    }

	public void OnApplicationQuit()
	{
		m_reset_image();
	}

    void OnDestroy()
    {
    }

    void m_on_gameplay_start ()
    {
    }

	void calculateRatios()
	{
		// Runs only while imageWorldSize is still zero, so the ratios are computed on the first
		// paint and cached after that.
		if (imageWorldSize == Vector2.zero)
		{
			var targetTextureSize = TargetTextureToCalc.GetTextureSize();
            imageWorldSize = (TargetTextureToColor[0].GetScaledSize( ));

            imageToWorldScale = new Vector2(screenWorldSize.x / imageWorldSize.x, screenWorldSize.y / imageWorldSize.y);
			var worldScreenDiff = screenWorldSize - imageWorldSize;
			var worldScreenX = worldScreenDiff.x - TargetTextureToColor[0].transform.position.x - imageWorldSize.x * 0.5f;
			var worldScreenY = worldScreenDiff.y - TargetTextureToColor[0].transform.position.y - imageWorldSize.y * 0.5f;
			imageToWorldScreenDiff = Camera.main.WorldToScreenPoint(new Vector2(worldScreenX, worldScreenY)) * 0.5f;
			// Scales calc-texture brushes by the calc texture's height over the first layer's
			// height, times CalcMultiplier. Example: 256 / 1024 × 0.5 = 0.125.
			calcRatio = (targetTextureSize.y / TargetTextureToColor[0].sprite.texture.height) * CalcMultiplier;
		}
	}

	/// <summary>
	/// Shifts the screen point by the cached offset, then maps it from screen pixels to texture
	/// pixels. Example: screen width 1000, no offset, scale 1, texture 512, x 500 gives 256.
	/// </summary>
	Vector2 calcPaintPoint(Vector2 screenPoint, Vector2 targetTextureSize)
	{
		screenPoint.x -= imageToWorldScreenDiff.x;
		screenPoint.y -= imageToWorldScreenDiff.y;
		var newX = screenPoint.x * targetTextureSize.x * imageToWorldScale.x;
		var newY = screenPoint.y * targetTextureSize.y * imageToWorldScale.y;
		return new Vector2(newX / screenSize.x, newY / screenSize.y);
	}

	private void PaintOnSpot(Vector2 position, Vector2 previousPosition)
	{
        calculateRatios();

        wipe_sprite_renderer = m_wipe_object.CurrentSpriteRender;
        if (wipe_sprite_renderer == null)
        {
            return;
        }
		
        
        // A zero previous position counts as having no earlier point, so the segment collapses to
        // a dot at position.
        var paint_point = previousPosition;
		if(paint_point == Vector2.zero)
		{
			paint_point = position;
		}

		var calc_size = TargetTextureToCalc.GetTextureSize();
		var target_size = TargetTextureToColor[0].GetTextureSize();

		//Target texture
		var scaledPosition = calcPaintPoint(position, calc_size);
		var scaledPreviousPosition = calcPaintPoint(paint_point, calc_size);

		var targetPosition = calcPaintPoint(position, target_size);
		var targetPreviousPosition = calcPaintPoint(paint_point, target_size);

		var brush_scale_ratio = new Vector2((wipe_sprite_renderer.bounds.size.x / screenWorldSize.x) * target_size.x, 
										  (wipe_sprite_renderer.bounds.size.y / screenWorldSize.y) * target_size.y);

	    Drawing.PaintLine(scaledPosition, scaledPreviousPosition, calcRatio * brush_scale_ratio * BrushSize,
				BrushHardness, ColorToColor, TargetTextureToCalc.sprite.texture,true);

	    Drawing.PaintLine(targetPosition, targetPreviousPosition, brush_scale_ratio * BrushSize,
				BrushHardness, ColorToColor, TargetTextureToColor[currentLayerIndex].sprite.texture);



        // Uploads the painted pixels so the wiped layer shows; this happens on every call, unlike
        // the coverage check.
        TargetTextureToColor[currentLayerIndex].sprite.texture.Apply();
        
        if(coverageFrameSkip++ > CoverageFrameSkip)
        {
            if (Application.isEditor)
            {
                TargetTextureToCalc.sprite.texture.Apply();
            }
            coverage = Mathfx.averageColour(TargetTextureToCalc.sprite.texture);
            SWUI_LevelUIManager.getInstance().getTopItemsModal().setPrecentage(coverage);

            if (coverage >= (Application.isEditor ? TestPercent : PRECENTAGE_TO_WIPE))
            {

                // Only the last index ends the level; any earlier layer advances to the next one.
                if (currentLayerIndex == totalNoofLayers - 1)
                {
                    
                    SpongeWorldLevelGameplayManager.getInstance().GameOver(true, false);
                }
                else
                {
                    m_a_layer_is_done();
                }
            }
            coverageFrameSkip = 0;	
		}
	}

	/// <summary>
	/// Fills the calc texture with OverlayColor and restores each layer from the OriginalTexture at
	/// the same index. OriginalTexture must not be longer than TargetTextureToColor.
	/// </summary>
	void m_reset_image()
	{
		if (canResetImage) 
		{
			TargetTextureToCalc.sprite.texture.ResetImage(OverlayColor);
            int i = 0;
            foreach (Texture2D t in OriginalTexture)
            {
                TargetTextureToColor[i].sprite.texture.ResetImage(t);
                TargetTextureToColor[i].gameObject.SetActive(true);
                i++;
            }
		}
	}

	/// <summary>
	/// The current layer is hidden before the index moves on. The calc texture is then refilled so
	/// the next layer's coverage starts again from the overlay.
	/// </summary>
	void m_a_layer_is_done()
	{
        TargetTextureToColor[currentLayerIndex].gameObject.SetActive(false);
        currentLayerIndex++;

        SWUI_LevelUIManager.OnLayerDone();

        SpongeWorldLevelGameplayManager.getInstance().OnLayerDone();

        TargetTextureToCalc.sprite.texture.ResetImage(OverlayColor);
	}

   
	void m_reset_index()
	{
		currentLayerIndex = 0;

    }
}
