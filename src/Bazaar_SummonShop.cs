/// <summary>
/// A Bazaar trader who brings a summoning shop into the dungeon: it sells a summon glyph.
/// </summary>
public class Bazaar_SummonShop : OccupiedSlot
{
	public Bazaar_SummonShop()
	{
		name			= "Bazaar_SummonShop";
		cost			= 100;
		spriteNumber	= 51213;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		PlaceShop( _builder, new SummonGlyph() );
	}
}
