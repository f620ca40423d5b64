using Common;

/// <summary>
/// Switches to the kingdom view.
/// </summary>
public class UIShowKingdomEvent : GameEvent
{
	public UIShowKingdomEvent()
	{
		storeEvent = false;
	}
}
