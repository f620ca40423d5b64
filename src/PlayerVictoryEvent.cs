using Common;

/// <summary>
/// The player has won the dungeon.
/// </summary>
public class PlayerVictoryEvent : GameEvent
{
	public PlayerVictoryEvent()
	{
	}
}
