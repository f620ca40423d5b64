/// <summary>
/// A Bazaar trader who brings a shop of a quest item into the dungeon, when quest items are in the pool.
/// </summary>
public class Bazaar_QuestItems : OccupiedSlot
{
	public Bazaar_QuestItems()
	{
		name			= "Bazaar_QuestItems";
		cost			= 150;
		spriteNumber	= 51215;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		if( InfoCarrier.GetInfoCarrier().QuestItemPool.Count > 0 )
			PlaceShop( _builder, (InventoryItem)System.Activator.CreateInstance( Recipe.Choose( InfoCarrier.GetInfoCarrier().QuestItemPool.ToArray(), RandomType.Random ) ) );
	}
}
