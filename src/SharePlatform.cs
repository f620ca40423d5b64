/// <summary>
/// Where a score can be shared.
/// </summary>
public enum SharePlatform
{
	Facebook,
	Twitter
}
