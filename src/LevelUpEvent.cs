/// <summary>
/// Stored by default; the player reaches the new level.
/// </summary>
public class LevelUpEvent : GameEvent
{
	public PlayerObject player;
	public int level;

	public LevelUpEvent(PlayerObject _player, int _level)
	{
		player = _player;
		level = _level;
	}

	public override string ToString()
	{
		return base.ToString() + " Player reaches level " + level;
	}
}
