/// <summary>
/// Carries one item the hero brings from home; like a locker, it shows and gives its item.
/// </summary>
public class BackpackSlot : OccupiedSlot
{
	public BackpackSlot()
	{
		name		= "BackpackSlot";
		spriteNumber	= 9216;
	}

	public override void Activate( BuildingBase _building, InfoPanelBase _panel )
	{
		if( item == null )
			return;
		base.Activate( _building, _panel );
	}

	public override void PostPlacementEffect( DungeonBuilderBase _builder )
	{
		if( item == null )
			return;
		GiveItem( (InventoryItem)InstanceBuilder.Build( item.GetType() ) );
	}
}
