/*
 * Converts colours between RGB and HSV with integer channels: hue is in degrees, and saturation
 * and value use the same 0–255 scale as the RGB values.
 */
using UnityEngine;

public static class Cos_ColorUtil {
	// RGBからHSVに変換
	public static int[] RGBtoHSV(int red, int green, int blue) {

		int[] hsv = new int[3];

		float max = Mathf.Max(red, Mathf.Max(green, blue));
		float min = Mathf.Min(red, Mathf.Min(green, blue));

		// Hueを求める
		if (max == min) {
			hsv[0] = 0;
		}
		else if (max == red) {
			// Adding 360 and taking the modulo keeps the hue non-negative when blue exceeds green;
			// e.g. (255,0,128) gives -30.1, plus 360 is 329.9, stored as 329.
			hsv[0] = (int)((60*(green-blue)/(max-min)+360) % 360);
		}
		else if(max == green) {
			hsv[0] = (int)(60 * (blue-red)/(max-min) + 120);
		}
		else if(max == blue) {
			hsv[0] = (int)(60 * (red-green)/(max-min) + 240);
		}

		// Saturationを求める
		if (max == 0) {
			hsv[1] = 0;
		}
		else {
			hsv[1] = (int)(255 * ((max - min)/max));
		}

		// Valueを求める
		hsv[2] = (int)max;

		return hsv;
	}

	// HSVからRGBに変換
	public static int[] HSVtoRGB(int h, int s, int v) {

		float f;
		int i, p, q, t;
		int[] rgb = new int[3];

		// i picks the 60-degree sector, and the modulo maps h 360 back to sector 0; f is the
		// position within the sector, e.g. h 90 gives i 1 and f 0.5.
		i = (int)Mathf.Floor(h / 60.0f) % 6;
		f = (h / 60.0f) - Mathf.Floor(h / 60.0f);

		// p, q and t scale v down by saturation; across a sector q falls and t rises, and the
		// switch assigns them to the channels.
		p = (int)Mathf.Round(v * (1.0f - (s / 255.0f)));
		q = (int)Mathf.Round(v * (1.0f - (s / 255.0f * f)));
		t = (int)Mathf.Round(v * (1.0f - (s / 255.0f * (1.0f - f))));

		switch(i){
		case 0:
			rgb[0] = v;
			rgb[1] = t;
			rgb[2] = p;
			break;
		case 1:
			rgb[0] = q;
			rgb[1] = v;
			rgb[2] = p;
			break;
		case 2:
			rgb[0] = p;
			rgb[1] = v;
			rgb[2] = t;
			break;
		case 3:
			rgb[0] = p;
			rgb[1] = q;
			rgb[2] = v;
			break;
		case 4:
			rgb[0] = t;
			rgb[1] = p;
			rgb[2] = v;
			break;
		case 5:
			rgb[0] = v;
			rgb[1] = p;
			rgb[2] = q;
			break;
		}

		return rgb;
	}
}
