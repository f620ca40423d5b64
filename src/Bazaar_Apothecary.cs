/// <summary>
/// A Bazaar apothecary who brings a potion shop into the dungeon.
/// </summary>
public class Bazaar_Apothecary : OccupiedSlot
{
	public Bazaar_Apothecary()
	{
		name			= "Bazaar_Apothecary";
		cost			= 100;
		spriteNumber	= 51214;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		_builder.AddItemEvent( typeof(PotionShopSpawnEvent) );
	}
}
