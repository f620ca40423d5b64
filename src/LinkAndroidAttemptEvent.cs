using Common;

/// <summary>
/// Tries to link the Google Play account to the game account.
/// </summary>
public class LinkAndroidAttemptEvent : GameEvent
{
	public LinkAndroidAttemptEvent()
	{
		storeEvent = false;
	}
}
