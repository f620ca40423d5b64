/// <summary>
/// A data-free event that keeps storeEvent true and adds fixed text to ToString.
/// </summary>
public class ConfirmUpsellEvent : GameEvent
{
	public ConfirmUpsellEvent()
	{
	}

	public override string ToString()
	{
		return base.ToString() + "Ask about going to the upsell screen";
	}
}
