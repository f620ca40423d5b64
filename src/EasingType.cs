/// <summary>
/// Selects the curve that Easing.Ease applies to a clamped t.
/// </summary>
public enum EasingType
{
	ExponentialOut,
	BounceOut
}
