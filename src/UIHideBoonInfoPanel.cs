/// <summary>
/// Not stored for replay; hides the boon info panel.
/// </summary>
public class UIHideBoonInfoPanel : GameEvent
{
	public UIHideBoonInfoPanel()
	{
		storeEvent = false;
	}
}
