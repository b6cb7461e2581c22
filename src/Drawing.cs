/*
 * Static helpers that paint a soft circle or a thick round-ended line into a Texture2D. Each one
 * reads the texture block around the shape, clamped to the texture edges, and blends each pixel
 * near the shape toward the colour. The blend weight is Mathfx.GaussFalloff of the distance times
 * hardness. Each then writes the block back. With simplify set, the distance test is skipped and
 * the whole block is filled with the colour.
 */
using UnityEngine;



public class Drawing
{
	/// <summary>
	/// Offset to a pixel's centre, so that Paint's distance test is measured from pixel centres.
	/// </summary>
	static readonly Vector2 half = Vector2.one*0.5F;
	
	// Paint a circle
	public static void Paint (Vector2 pos,Vector2 size,float hardness,Color col,Texture2D tex, bool simplify = false)
	{
		// Size is read as a full width, as in PaintLine: the radius is half the larger of the two
		// size components, so with size (10,10) the box spans 10x10 and the radius is 5.
		float radius = Mathf.Max (size.x,size.y) / 2;
		Vector2 boundsMin = new Vector2 (Mathf.Clamp (pos.x-size.x/2,0,tex.width), Mathf.Clamp (pos.y-size.y/2,0,tex.height));
		Vector2 boundsMax = new Vector2 (Mathf.Clamp (pos.x+size.x/2,0,tex.width), Mathf.Clamp (pos.y+size.y/2,0,tex.height));
		int boundX = Mathf.CeilToInt (boundsMax.x-boundsMin.x);
		int boundY = Mathf.CeilToInt (boundsMax.y-boundsMin.y);
		// The test uses radius+1 so that edge pixels partly inside the circle are still visited;
		// with radius 5, a pixel centre up to 6 away passes.
		float sqrRadius = (radius+1) * (radius+1);
		Color[] pixels = tex.GetPixels((int)boundsMin.x, (int)boundsMin.y, boundX, boundY);
		
		for (int y=0;y<boundY;y++)
		{
			for (int x=0;x<boundX;x++)
			{
				Vector2 v2 = new Vector2(x,y) + boundsMin;
				Vector2 center = v2 + half;
				float sqrMag = simplify ? 0 : (center-pos).sqrMagnitude;
				
				if (sqrMag>sqrRadius) 
					continue;
				
				
				Color paintedColor;
				if (simplify) paintedColor = col;
				else {
					float factor = Mathfx.GaussFalloff(Vector2.Distance(v2,pos), radius) * hardness;
					if (factor>0) paintedColor = Color.Lerp(pixels[y*boundX+x],col ,factor);
					else paintedColor = pixels[y*boundX+x];
				}
				// GetPixels returns the block row by row, so y*boundX+x indexes pixel (x,y) of the
				// block.
				pixels[y*boundX+x] = paintedColor;
			}
		}
		
		tex.SetPixels((int)boundsMin.x,(int)boundsMin.y,boundX,boundY,pixels);
	}
	
	// Paint a line
	public static void PaintLine (Vector2 from,Vector2 to,Vector2 size,float hardness,Color col,Texture2D tex, bool simplify = false)
	{
	    // Size is halved so it becomes a half-width; for example, size (10,4) gives radius 5.
	    size = size / 2;
		float radius = Mathf.Max (size.x,size.y);
		float boundY = Mathf.Clamp (Mathf.Min (from.y, to.y)-size.y, 0, tex.height);
		float boundX = Mathf.Clamp (Mathf.Min (from.x, to.x)-size.x, 0, tex.width);
		float boundMaxY = Mathf.Clamp (Mathf.Max (from.y, to.y)+size.y, 0, tex.height);
		float boundMaxX = Mathf.Clamp (Mathf.Max (from.x, to.x)+size.x, 0, tex.width);
		int maxX = Mathf.CeilToInt (boundMaxX-boundX);
		int maxY = Mathf.CeilToInt (boundMaxY-boundY);
		float sqrRadius = (radius+1) * (radius+1);
		Color[] pixels = tex.GetPixels((int)boundX, (int)boundY, maxX, maxY);
		Vector2 boundsMin = new Vector2 (boundX,boundY);
		
		for (int y=0;y<maxY;y++)
		{
			for (int x=0;x<maxX;x++)
			{
				Vector2 v2 = boundsMin + new Vector2 (x, y);
				// v2 becomes the offset from the pixel to its nearest point on the segment, so
				// distance is measured to the line rather than to a single point.
				v2 -= Mathfx.NearestPointStrict(from, to, v2);
				
				float sqrMag = simplify ? 0 : v2.sqrMagnitude;
				
				if (sqrMag>sqrRadius) 
					continue;
				
				
				Color paintedColor;
				if (simplify) paintedColor = col;
				else {
					// sqrMag is reused here to hold the blend weight.
					sqrMag = Mathfx.GaussFalloff (Mathf.Sqrt(sqrMag), radius) * hardness;
					if (sqrMag>0) paintedColor = Color.Lerp(pixels[y*maxX+x],col ,sqrMag);
					else paintedColor = pixels[y*maxX+x];
				}
				pixels[y*maxX+x] = paintedColor;
			}
		}
		
		tex.SetPixels((int)boundsMin.x,(int)boundsMin.y,maxX,maxY,pixels);
	}
}
