using Common;

/// <summary>
/// The balanced sword is gone, so its handler is removed.
/// </summary>
public class RemoveBalancedSwordEvent : GameEvent
{
	public RemoveBalancedSwordEvent()
	{
	}
}
