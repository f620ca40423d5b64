/// <summary>
/// A locker whose item was lost in a run. Until its price is paid the item cannot be taken
/// along; clicking it asks to buy the item back for its value.
/// </summary>
public class LockerSlot_reclaim : OccupiedSlot
{
	public LockerSlot_reclaim()
	{
		name		= "LockerSlot_reclaim";
		spriteNumber	= 9216;
		removable	= false;
		faded		= true;
	}

	public override int Cost
	{
		get
		{
			if( item != null )
				return item.Value;
			return cost;
		}
	}

	public override void Activate( BuildingBase _building, InfoPanelBase _panel )
	{
		if( item == null )
			return;
		EventManager.AddEvent( new ReclaimLockerEvent( item.GetType(), Cost ) );
	}
}
