using Common;

/// <summary>
/// Asks the player to confirm leaving the kingdom for the start screen.
/// </summary>
public class ConfirmReturnToStartupEvent : GameEvent
{
	public ConfirmReturnToStartupEvent()
	{
		storeEvent = false;
	}
}
