/// <summary>
/// A locker at the Adventurers' Guild. It keeps one item between runs; a filled locker can be
/// taken along as a preparation at no cost.
/// </summary>
public class LockerSlot : OccupiedSlot
{
	public LockerSlot()
	{
		name		= "LockerSlot";
		spriteNumber	= 9216;
	}

	public override void Activate( BuildingBase _building, InfoPanelBase _panel )
	{
		if( item == null )
			return;
		base.Activate( _building, _panel );
	}

	/// <summary>
	/// The stored item goes into the hero's pack, marked as coming from the locker.
	/// </summary>
	public override void PostPlacementEffect( DungeonBuilderBase _builder )
	{
		if( item == null )
			return;
		InventoryItem newItem = (InventoryItem)InstanceBuilder.Build( item.GetType() );
		newItem.FromLocker = true;
		GiveItem( newItem );
	}
}
