using System;

/// <summary>
/// Draws one more glyph, chosen from the extra glyphs, into the dungeon.
/// </summary>
public class GlyphMagnet_Extra : OccupiedSlot
{
	public GlyphMagnet_Extra()
	{
		name			= "GlyphMagnet_Extra";
		cost			= 100;
		spriteNumber	= 51223;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		Type glyphType = Recipe.Choose( DailyRunHandler.dailyExtraGlyphTypes, RandomType.GlyphPlacement );
		_builder.AddItemEvent( typeof(ItemSpawnEvent), new object[] { InstanceBuilder.Build( glyphType ) }, new GridPos() );
	}
}
