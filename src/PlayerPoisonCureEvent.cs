/// <summary>
/// Stored by default; the player's poison is cured, and cureType says by what.
/// </summary>
public class PlayerPoisonCureEvent : GameEvent
{
	public PlayerObject player;
	public CureTypeEnum cureType;

	public PlayerPoisonCureEvent(PlayerObject _player, CureTypeEnum _cureType)
	{
		player = _player;
		cureType = _cureType;
	}
}
