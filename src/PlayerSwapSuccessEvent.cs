using Common;

/// <summary>
/// The player swapped places with an enemy.
/// </summary>
public class PlayerSwapSuccessEvent : GameEvent
{
	public PlayerSwapSuccessEvent()
	{
	}
}
