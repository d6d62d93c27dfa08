using UnityEngine;

/// <summary>
/// Resizes a readable texture in place.
/// </summary>
public static class TextureScale
{
	/// <summary>
	/// Resamples tex to width x height with bilinear filtering and applies the result.
	/// </summary>
	public static void Bilinear(Texture2D tex, int width, int height)
	{
		int srcW = tex.width;
		int srcH = tex.height;
		Color[] src = tex.GetPixels();
		Color[] dst = new Color[width * height];

		// Each destination pixel centre is mapped back into the source and blended from the four
		// nearest source pixels.
		float ratioX = (width > 1) ? (float)(srcW - 1) / (width - 1) : 0f;
		float ratioY = (height > 1) ? (float)(srcH - 1) / (height - 1) : 0f;
		for (int y = 0; y < height; y++)
		{
			float fy = y * ratioY;
			int y0 = (int)fy;
			int y1 = Mathf.Min(y0 + 1, srcH - 1);
			float ty = fy - y0;
			for (int x = 0; x < width; x++)
			{
				float fx = x * ratioX;
				int x0 = (int)fx;
				int x1 = Mathf.Min(x0 + 1, srcW - 1);
				float tx = fx - x0;
				Color top = Color.Lerp(src[y0 * srcW + x0], src[y0 * srcW + x1], tx);
				Color bottom = Color.Lerp(src[y1 * srcW + x0], src[y1 * srcW + x1], tx);
				dst[y * width + x] = Color.Lerp(top, bottom, ty);
			}
		}

		tex.Resize(width, height);
		tex.SetPixels(dst);
		tex.Apply();
	}
}
