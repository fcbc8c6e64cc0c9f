// Stand-in for HSBColor (the community helper): a colour as hue, saturation, brightness and alpha, converted to and from RGB.
using UnityEngine;

[System.Serializable]
public struct HSBColor
{
	public float h, s, b, a;

	public HSBColor(float h, float s, float b, float a) { this.h = h; this.s = s; this.b = b; this.a = a; }

	public static HSBColor FromColor(Color color)
	{
		float max = Mathf.Max(color.r, Mathf.Max(color.g, color.b)), min = Mathf.Min(color.r, Mathf.Min(color.g, color.b));
		float delta = max - min, hue = 0f;
		if (delta > 0f)
		{
			if (max == color.r) hue = (color.g - color.b) / delta;
			else if (max == color.g) hue = 2f + (color.b - color.r) / delta;
			else hue = 4f + (color.r - color.g) / delta;
			hue = Mathf.Repeat(hue / 6f, 1f);
		}
		return new HSBColor(hue, max > 0f ? delta / max : 0f, max, color.a);
	}

	public Color ToColor()
	{
		float hue = Mathf.Repeat(h, 1f) * 6f, f = hue - Mathf.Floor(hue);
		float p = b * (1f - s), q = b * (1f - s * f), t = b * (1f - s * (1f - f));
		switch ((int)Mathf.Floor(hue))
		{
			case 0: return new Color(b, t, p, a);
			case 1: return new Color(q, b, p, a);
			case 2: return new Color(p, b, t, a);
			case 3: return new Color(p, q, b, a);
			case 4: return new Color(t, p, b, a);
			default: return new Color(b, p, q, a);
		}
	}

	public static Color ToColor(HSBColor color) { return color.ToColor(); }
}
