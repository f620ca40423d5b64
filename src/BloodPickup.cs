/// <summary>
/// A pool of blood left by a kill; blood mages drink it by walking over it.
/// </summary>
public class BloodPickup : PickupBase
{
	public BloodPickup(int _spriteNumber)
		: base(null, _spriteNumber)
	{
	}
}
