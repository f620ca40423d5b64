using UnityEngine;

/// <summary>
/// Easing curves over t from 0 to 1 (clamped), giving 0 at the start and 1 at the end.
/// </summary>
public static class Easing
{
	public static float Ease(float _t, EasingType _type)
	{
		float t = Mathf.Min(1f, Mathf.Max(0f, _t));
		switch (_type)
		{
		case EasingType.ExponentialOut:
			return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
		case EasingType.BounceOut:
			if (t < 1f / 2.75f)
			{
				return 7.5625f * t * t;
			}
			if (t < 2f / 2.75f)
			{
				t -= 1.5f / 2.75f;
				return 7.5625f * t * t + 0.75f;
			}
			if (t < 2.5f / 2.75f)
			{
				t -= 2.25f / 2.75f;
				return 7.5625f * t * t + 0.9375f;
			}
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		}
		return t;
	}
}
