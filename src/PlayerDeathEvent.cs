using Common;

/// <summary>
/// The player has died.
/// </summary>
public class PlayerDeathEvent : GameEvent
{
	public PlayerObject player;

	public PlayerDeathEvent(PlayerObject _player)
	{
		player = _player;
	}
}
