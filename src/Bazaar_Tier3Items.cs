/// <summary>
/// A Bazaar trader who brings a shop of one of the finest (tier 3) items into the dungeon.
/// </summary>
public class Bazaar_Tier3Items : OccupiedSlot
{
	public Bazaar_Tier3Items()
	{
		name			= "Bazaar_Tier3Items";
		cost			= 250;
		spriteNumber	= 51216;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		PlaceShop( _builder, (InventoryItem)System.Activator.CreateInstance( Recipe.Choose( InfoCarrier.GetInfoCarrier().itemTier3.ToArray(), RandomType.Random ) ) );
	}
}
