using UnityEngine;

/// <summary>
/// Static math and texture helpers.
/// </summary>
public class Mathfx {
    // Returns a smoothed fastoff value from a radius.
    // Great for character attraction, push backs and the like.
    public static float GaussFalloff(float distance, float inRadius) {
        // The result is 360^(-(d/r)^2.5 - 0.01), clamped to [0,1]. At d = 0 it is about 0.943, and
        // it falls off fast past d = r.
        return Mathf.Clamp01( Mathf.Pow(360, -Mathf.Pow(distance / inRadius, 2.5f) - 0.01f));

    }

    // Returns a point at the nearest position on a line.
    // Very useful for figuring out how close a point is to any line.
    // The returned point has been clamped between lineStart and lineEnd.
    public static Vector2 NearestPointStrict(Vector2 lineStart, Vector2 lineEnd, Vector2 point) {
        Vector2 fullDirection = lineEnd - lineStart;
        Vector2 lineDirection = Normalize(fullDirection);
        // lineDirection is unit length, so the divisor is 1. lineStart and lineEnd must differ, or
        // the magnitude is zero.
        float closestPoint = Vector2.Dot((point - lineStart), (lineDirection)) / Vector2.Dot(lineDirection, lineDirection);
        // Clamped to [0, segment length], so the point stays on the segment.
        return lineStart + (Mathf.Clamp(closestPoint, 0.0f, fullDirection.magnitude) * (lineDirection));
    }

    // This is a optimized version of Unity's VERY slow Vector3.Normalize.
    private static Vector2 Normalize(Vector2 p) {
        float mag = p.magnitude;
        return (p) / mag;
    }
	
	/// <summary>
	/// Returns 1 minus the mean grayscale of every pixel: 1 for black, 0 for white. GetPixel needs
	/// a readable texture.
	/// </summary>
	public static float averageColour(Texture2D texture)
	{
		int count = 0;
		float colourout = 0.0f;
		int width = texture.width;
		int height = texture.height;
		for(int i = 0 ;i < width; i+=1)
		{
			for(int j = 0;j < height; j+=1)
			{
				Color p = texture.GetPixel(i, j);
				{
					colourout += p.grayscale;
				}
				count++;
			}
		}
		colourout /= count;
		return 1.0f - colourout;
	}
}
