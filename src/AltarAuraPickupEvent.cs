/// <summary>
/// Stored by default; the player steps on the aura left by a smashed altar, so the pickup goes.
/// </summary>
public class AltarAuraPickupEvent : GameEvent
{
	public AltarAuraPickup item;

	public AltarAuraPickupEvent(AltarAuraPickup _item)
	{
		item = _item;
	}
}
