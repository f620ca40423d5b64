/// <summary>
/// Not stored for replay; sets the kingdom's gold to the given total.
/// </summary>
public class SetKingdomGoldEvent : GameEvent
{
	public int gold;

	public SetKingdomGoldEvent(int _gold)
	{
		gold = _gold;
		storeEvent = false;
	}
}
