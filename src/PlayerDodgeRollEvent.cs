using Common;

/// <summary>
/// Rolls whether the player dodges the next attack.
/// </summary>
public class PlayerDodgeRollEvent : GameEvent
{
	public PlayerObject player;

	public PlayerDodgeRollEvent(PlayerObject _player)
	{
		player = _player;
	}
}
