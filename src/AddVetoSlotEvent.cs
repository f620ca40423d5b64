/// <summary>
/// Not stored for replay; buys one more veto slot at the bank.
/// </summary>
public class AddVetoSlotEvent : GameEvent
{
	public AddVetoSlotEvent()
	{
		storeEvent = false;
	}
}
