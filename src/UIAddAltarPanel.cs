/// <summary>
/// Not stored for replay; adds the altar's panel to the panel stack.
/// </summary>
public class UIAddAltarPanel : GameEvent
{
	public AltarInteraction altar;

	public UIAddAltarPanel(AltarInteraction _altar)
	{
		altar = _altar;
		storeEvent = false;
	}
}
