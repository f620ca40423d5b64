/// <summary>
/// A glow drawn over the fog to point the tutorial player at a block; it has no sprite of its own
/// number, the tutorial draws it.
/// </summary>
public class GlowOverFogPickup : PickupBase
{
	public GlowOverFogPickup()
		: base(null, -1)
	{
	}
}
