/// <summary>
/// Stored by default; the player pays the amount of gold.
/// </summary>
public class SpendGoldEvent : GameEvent
{
	public PlayerObject player;
	public int amount;

	public SpendGoldEvent(PlayerObject _player, int _amount)
	{
		player = _player;
		amount = _amount;
	}

	public override string ToString()
	{
		return base.ToString() + " Spend " + amount + " gold";
	}
}
