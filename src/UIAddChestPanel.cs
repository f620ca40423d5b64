/// <summary>
/// Not stored for replay; adds the info panel of the chest to the panel stack.
/// </summary>
public class UIAddChestPanel : GameEvent
{
	public ChestInteraction chest;

	public UIAddChestPanel(ChestInteraction _chest)
	{
		chest = _chest;
		storeEvent = false;
	}
}
