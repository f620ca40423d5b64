/// <summary>
/// Stored by default; the player spends mana. successEvent follows when the mana is there,
/// failEvent when it is not.
/// </summary>
public class SpendManaEvent : GameEvent
{
	public PlayerObject player;
	public int amount;
	public GameEvent successEvent;
	public GameEvent failEvent;

	public SpendManaEvent(PlayerObject _player, int _amount, GameEvent _successEvent, GameEvent _failEvent)
	{
		player = _player;
		amount = _amount;
		successEvent = _successEvent;
		failEvent = _failEvent;
	}

	public override string ToString()
	{
		return base.ToString() + " Spend " + amount + " mana";
	}
}
