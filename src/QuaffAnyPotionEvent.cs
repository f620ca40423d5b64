/// <summary>
/// Stored by default; the player drinks a potion of any kind.
/// </summary>
public class QuaffAnyPotionEvent : GameEvent
{
	public PlayerObject player;
	public InventoryItem item;

	public QuaffAnyPotionEvent(PlayerObject _player, InventoryItem _item)
	{
		player = _player;
		item = _item;
	}
}
