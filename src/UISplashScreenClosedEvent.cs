using Common;

/// <summary>
/// The splash screen was closed.
/// </summary>
public class UISplashScreenClosedEvent : GameEvent
{
	public UISplashScreenClosedEvent()
	{
		storeEvent = false;
	}
}
