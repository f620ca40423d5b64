/*
 * Converts between Unity's RGB Color and hue, saturation and brightness, where brightness is the
 * largest channel and saturation is the channel spread divided by it. FromColor and ToColor
 * reverse each other for in-range values. ToColor wraps any hue and clamps saturation and
 * brightness, so shifted values still give a drawable colour. Alpha passes through unchanged both
 * ways.
 */
using UnityEngine;

/// <summary>
/// A colour as hue, saturation, brightness and alpha, each from 0 to 1. Hue wraps around, so a
/// shifted hue of 1.2 is the same as 0.2.
/// </summary>
public struct HSBColor
{
	public float h;
	public float s;
	public float b;
	public float a;

	public HSBColor(float _h, float _s, float _b, float _a)
	{
		h = _h;
		s = _s;
		b = _b;
		a = _a;
	}

	public static HSBColor FromColor(Color _color)
	{
		float max = Mathf.Max(_color.r, Mathf.Max(_color.g, _color.b));
		float min = Mathf.Min(_color.r, Mathf.Min(_color.g, _color.b));
		float delta = max - min;
		float hue = 0f;
		if (delta > 0f)
		{
			if (max == _color.r)
			{
				hue = (_color.g - _color.b) / delta;
			}
			else if (max == _color.g)
			{
				hue = (_color.b - _color.r) / delta + 2f;
			}
			else
			{
				hue = (_color.r - _color.g) / delta + 4f;
			}
			hue /= 6f;
			// Brings the hue into 0 to 1. Magenta (1, 0, 1) has red as max, so hue is (0 - 1) / 1
			// = -1, divided by 6 is -0.167, and subtracting Floor = -1 leaves 0.833.
			hue -= Mathf.Floor(hue);
		}
		// Black has a max of 0, and this check keeps it from dividing by zero.
		float saturation = max > 0f ? delta / max : 0f;
		return new HSBColor(hue, saturation, max, _color.a);
	}

	public Color ToColor()
	{
		float hue = (h - Mathf.Floor(h)) * 6f;
		float sat = Mathf.Min(1f, Mathf.Max(0f, s));
		float bright = Mathf.Min(1f, Mathf.Max(0f, b));
		// The % 6 catches a hue of exactly 6, which a tiny negative h can round to. Sector 0 with
		// f = 0 then gives plain red.
		int sector = Mathf.FloorToInt(hue) % 6;
		float f = hue - Mathf.Floor(hue);
		float p = bright * (1f - sat);
		float q = bright * (1f - sat * f);
		float t = bright * (1f - sat * (1f - f));
		switch (sector)
		{
		case 0: return new Color(bright, t, p, a);
		case 1: return new Color(q, bright, p, a);
		case 2: return new Color(p, bright, t, a);
		case 3: return new Color(p, q, bright, a);
		case 4: return new Color(t, p, bright, a);
		default: return new Color(bright, p, q, a);
		}
	}
}
