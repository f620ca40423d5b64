using Common;

/// <summary>
/// Tries to link the Game Center account to the game account.
/// </summary>
public class LinkIOSAttemptEvent : GameEvent
{
	public LinkIOSAttemptEvent()
	{
		storeEvent = false;
	}
}
