/// <summary>
/// Not stored for replay; adds the amount to the kingdom's gold, a negative amount pays a cost.
/// </summary>
public class AddKingdomGoldEvent : GameEvent
{
	public int amount;

	public AddKingdomGoldEvent(int _amount)
	{
		amount = _amount;
		storeEvent = false;
	}
}
