/// <summary>
/// Not stored for replay; switches the attack selection between classic and radial menu.
/// </summary>
public class ToggleSelectionModeEvent : GameEvent
{
	public ToggleSelectionModeEvent()
	{
		storeEvent = false;
	}
}
