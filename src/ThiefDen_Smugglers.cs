/// <summary>
/// Smugglers bring a shop of a vicious item into the dungeon.
/// </summary>
public class ThiefDen_Smugglers : OccupiedSlot
{
	public ThiefDen_Smugglers()
	{
		name			= "ThiefDen_Smugglers";
		cost			= 150;
		spriteNumber	= 51211;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		PlaceShop( _builder, (InventoryItem)System.Activator.CreateInstance( Recipe.Choose( InfoCarrier.GetInfoCarrier().ViciousItemPool.ToArray(), RandomType.Random ) ) );
	}
}
