using Common;

/// <summary>
/// The player drank from a blood pool.
/// </summary>
public class PlayerDrinkBloodpoolEvent : GameEvent
{
	public PlayerObject player;

	public PlayerDrinkBloodpoolEvent(PlayerObject _player)
	{
		player = _player;
	}
}
