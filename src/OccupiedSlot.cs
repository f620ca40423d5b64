using System.Collections.Generic;

/// <summary>
/// A slot holding a preparation. Clicking it while the kingdom prepares a run makes it the
/// building's current preparation; clicking the chosen one again drops it.
/// </summary>
public class OccupiedSlot : BuildingSlot
{
	public OccupiedSlot()
	{
		name = "OccupiedSlot";
	}

	public override void Activate( BuildingBase _building, InfoPanelBase _panel )
	{
		if( KingdomManager.kingdom.CurrentState != KingdomState.Preparation )
			return;

		if( _building.CurrentPrep == this )
			_building.CurrentPrep = null;
		else
			_building.CurrentPrep = this;

		_building.SetStateOverlay( KingdomManager.kingdom.CurrentState );
		KingdomManager.interfaceManager.RefreshPanels();
	}

	/// <summary>
	/// Gives the hero a new item of the given type when the run starts.
	/// </summary>
	protected void GiveItem( InventoryItem _item )
	{
		EventManager.AddEvent( new InventoryAddItemEvent( GameManager.player, _item ) );
	}

	/// <summary>
	/// Each of the dungeon's _from items becomes a _to item, through the run's EnchantmentHandler.
	/// </summary>
	protected void SwapPickups( DungeonBuilderBase _builder, System.Type _from, System.Type _to )
	{
		List<System.Type> removed = new List<System.Type>();
		List<System.Type> added = new List<System.Type>();
		foreach( SpawnPickupEventBase spawn in _builder.ItemList )
		{
			if( spawn is ItemSpawnEvent && ((ItemSpawnEvent)spawn).item.GetType() == _from )
			{
				removed.Add( _from );
				added.Add( _to );
			}
		}
		if( !EventManager.HandlerExists<EnchantmentHandler>() )
			EventManager.AddHandler( new EnchantmentHandler() );
		EventManager.AddEvent( new PickupSwapGenEvent( _builder, added, removed ) );
	}

	/// <summary>
	/// Places a shop selling the item for its value on a clear block of the dungeon.
	/// </summary>
	protected void PlaceShop( DungeonBuilderBase _builder, InventoryItem _item )
	{
		GridPos pos = _builder.MyGrid.GetRandomClearGridPos( RandomType.Random );
		new ShopInteraction( _item, _item.Value, _item.droppedSpriteNumber ).PlaceInGrid( _builder.MyGrid, pos.x, pos.y );
	}

	/// <summary>
	/// Places the god's altar on a clear block of the dungeon, unless the god already has one there.
	/// </summary>
	protected void PlaceAltar( DungeonBuilderBase _builder, System.Type _godType )
	{
		GridLevel grid = _builder.MyGrid;
		for( int i = 0; i < grid.xBlocks; i++ )
			for( int j = 0; j < grid.yBlocks; j++ )
				foreach( PickupBase pickup in grid.GetPickupList( i, j ) )
					if( pickup is AltarInteraction && ((AltarInteraction)pickup).god.GetType() == _godType )
						return;
		GridPos pos = grid.GetRandomClearGridPos( RandomType.Random );
		new AltarInteraction( (GodBase)System.Activator.CreateInstance( _godType ) ).PlaceInGrid( grid, pos.x, pos.y );
	}
}
