/// <summary>
/// Draws a death protection glyph into the dungeon.
/// </summary>
public class GlyphMagnet_Defend : OccupiedSlot
{
	public GlyphMagnet_Defend()
	{
		name			= "GlyphMagnet_Defend";
		cost			= 100;
		spriteNumber	= 51222;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		_builder.AddItemEvent( typeof(ItemSpawnEvent), new object[] { new DeathProtectionGlyph() }, new GridPos() );
	}
}
