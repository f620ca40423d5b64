/// <summary>
/// Stored by default; the player is given the amount of gold.
/// </summary>
public class EarnGoldEvent : GameEvent
{
	public PlayerObject player;
	public int amount;

	public EarnGoldEvent(PlayerObject _player, int _amount)
	{
		player = _player;
		amount = _amount;
	}

	public override string ToString()
	{
		return base.ToString() + " Earn " + amount + " gold";
	}
}
