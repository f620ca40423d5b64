/// <summary>
/// Not stored for replay; shows the introduction toasts of a new kingdom.
/// </summary>
public class UIInitiateNewKingdom : GameEvent
{
	public UIInitiateNewKingdom()
	{
		storeEvent = false;
	}
}
