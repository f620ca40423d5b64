/// <summary>
/// Not stored for replay; shows the codex menu.
/// </summary>
public class UIShowMenuEvent : GameEvent
{
	public UIShowMenuEvent()
	{
		storeEvent = false;
	}
}
