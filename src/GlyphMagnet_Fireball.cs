/// <summary>
/// Draws a fireball glyph into the dungeon.
/// </summary>
public class GlyphMagnet_Fireball : OccupiedSlot
{
	public GlyphMagnet_Fireball()
	{
		name			= "GlyphMagnet_Fireball";
		cost			= 100;
		spriteNumber	= 51221;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		_builder.AddItemEvent( typeof(ItemSpawnEvent), new object[] { new FireballGlyph() }, new GridPos() );
	}
}
