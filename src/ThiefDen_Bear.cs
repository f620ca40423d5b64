/// <summary>
/// The Thieves' Den's bear market: the shops standing in the dungeon once its pickups are placed sell
/// at half price (a potion shop's spawn comes after them and keeps its price).
/// </summary>
public class ThiefDen_Bear : OccupiedSlot
{
	public ThiefDen_Bear()
	{
		name			= "ThiefDen_Bear";
		cost			= 200;
		spriteNumber	= 51212;
	}

	public override void PostPlacementEffect( DungeonBuilderBase _builder )
	{
		GridLevel grid = _builder.MyGrid;
		for( int i = 0; i < grid.xBlocks; i++ )
			for( int j = 0; j < grid.yBlocks; j++ )
				foreach( PickupBase pickup in grid.GetPickupList( i, j ) )
					if( pickup is ShopInteraction )
						((ShopInteraction)pickup).price /= 2;
	}
}
