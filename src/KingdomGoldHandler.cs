/// <summary>
/// Keeps the kingdom's gold: set from the save, changed by costs and earnings.
/// </summary>
public class KingdomGoldHandler : GameEventHandler
{
	public KingdomGoldHandler()
		: base(1)
	{
		typeList.Add(typeof(SetKingdomGoldEvent));
		typeList.Add(typeof(AddKingdomGoldEvent));
	}

	public virtual void ProcessGameEvent(SetKingdomGoldEvent _event)
	{
		KingdomManager.kingdom.Gold = _event.gold;
	}

	/// <summary>
	/// A negative amount is a cost.
	/// </summary>
	public virtual void ProcessGameEvent(AddKingdomGoldEvent _event)
	{
		KingdomManager.kingdom.Gold += _event.amount;
	}
}
