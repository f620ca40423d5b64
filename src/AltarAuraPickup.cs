/// <summary>
/// The aura on the blocks around an altar; collecting it gives piety with the altar's god.
/// </summary>
public class AltarAuraPickup : PickupBase
{
	public AltarInteraction altar;

	public AltarAuraPickup(AltarInteraction _altar)
		: base(typeof(AltarAuraPickupEvent), -1)
	{
		altar = _altar;
	}
}
