/*
 * Scales its object every frame, in edit mode too, so that its sprite spans the main orthographic
 * camera's view, with each axis multiplied by relativeScale.
 */
using UnityEngine;

/**
 * Used on any SpriteRenderer, so that the sprite is as big as the screen.
 */
[ExecuteInEditMode]
public class StretchToFitScreen:MonoBehaviour
{
	public Vector3 relativeScale = Vector3.one;
	
	public static Vector2 WorldScreenSize
	{
		get
		{
			float worldScreenHeight = Camera.main.orthographicSize * 2.0f;
			// For example, an orthographic size of 5 on a 1920 by 1080 screen gives a view 10
			// units tall and about 17.78 units wide.
			float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
			return new Vector2(worldScreenWidth, worldScreenHeight);
		}
	}
	
	protected void Update()
	{
		Resize();
	}
	
	public void Resize()
	{
		// A 19 by 10 size is used when no SpriteRenderer is attached.
		float spriteWidth = 19f;
		float spriteHeight = 10f;
		SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
		if (spriteRenderer)
		{
			spriteWidth = spriteRenderer.sprite.bounds.size.x; 
			spriteHeight = spriteRenderer.sprite.bounds.size.y; 
		}

		transform.localScale = new Vector3(1f, 1f, 1f);
		
		Vector2 worldScreenSize = WorldScreenSize;
		Vector3 t = transform.localScale;
		t.x = worldScreenSize.x / spriteWidth * relativeScale.x;
		transform.localScale =  t;
		Vector3 t1 = transform.localScale;
		t1.y = worldScreenSize.y / spriteHeight * relativeScale.y;
		transform.localScale =  t1;
	}
}
