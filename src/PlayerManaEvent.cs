using Common;

/// <summary>
/// Gives the player mana.
/// </summary>
public class PlayerManaEvent : GameEvent
{
	public PlayerObject player;
	public int mana;

	public PlayerManaEvent(PlayerObject _player, int _mana)
	{
		player = _player;
		mana = _mana;
	}
}
