/// <summary>
/// What the radial menu was opened on.
/// </summary>
public enum RadialTargetType
{
	Enemy,
	Player,
	Shop,
	Wall
}
