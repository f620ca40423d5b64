/// <summary>
/// Stored by default; the player drinks mana potions.
/// </summary>
public class QuaffManaPotionEvent : GameEvent
{
	public PlayerObject player;
	public int count;

	public QuaffManaPotionEvent(PlayerObject _player, int _count)
	{
		player = _player;
		count = _count;
	}
}
