/// <summary>
/// Stored by default; the player dodges an enemy's blow.
/// </summary>
public class PlayerDodgeEvent : GameEvent
{
	public PlayerObject player;

	public PlayerDodgeEvent(PlayerObject _player)
	{
		player = _player;
	}
}
