/// <summary>
/// Not stored for replay; hides the extra info panel beside the current character panel.
/// </summary>
public class HideExtraInfoEvent : GameEvent
{
	public HideExtraInfoEvent()
	{
		storeEvent = false;
	}
}
