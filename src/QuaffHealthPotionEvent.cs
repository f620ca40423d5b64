/// <summary>
/// Stored by default; the player drinks health potions.
/// </summary>
public class QuaffHealthPotionEvent : GameEvent
{
	public PlayerObject player;
	public int count;

	public QuaffHealthPotionEvent(PlayerObject _player, int _count)
	{
		player = _player;
		count = _count;
	}
}
