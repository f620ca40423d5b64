using System;
using System.Collections.Generic;

/// <summary>
/// Places the pickups and potion shops spawned on a level, picks up items, buys from shops, opens chests, takes
/// stairs and keeps the player's gold; counts the trophies spawned on the level.
/// </summary>
public class PickupHandler : GameEventHandler
{
	/// <summary>
	/// Trophies spawned on this level; trophyExit is set once the level's exit is a trophy exit.
	/// </summary>
	public int trophySpawned;
	public bool trophyExit;

	public PickupHandler()
		: base(2)
	{
		typeList.Add(typeof(ItemSpawnEvent));
		typeList.Add(typeof(GoldSpawnEvent));
		typeList.Add(typeof(PotionShopSpawnEvent));
		typeList.Add(typeof(ItemPickupEvent));
		typeList.Add(typeof(ShopPickupEvent));
		typeList.Add(typeof(EarnGoldEvent));
		typeList.Add(typeof(SpendGoldEvent));
		typeList.Add(typeof(ChestOpenEvent));
		typeList.Add(typeof(DungeonStairsEvent));
		typeList.Add(typeof(DungeonBossExitSpawnEvent));
	}

	/// <summary>
	/// The chest goes, with its panel, and its item lies in its place.
	/// </summary>
	public virtual void ProcessGameEvent(ChestOpenEvent _event)
	{
		ChestInteraction chest = _event.chest;
		chest.Kill();
		EventManager.AddEvent(new ItemSpawnEvent(chest.ParentLevel, new GridPos(chest.gridX, chest.gridY), chest.item));
		EventManager.AddEvent(new PickupRefreshEvent());
	}

	/// <summary>
	/// The stairs' dungeon is built as the next level down and the player starts on it, on stairs
	/// back up. A level already built is gone back to as it was left, the player on its stairs to
	/// the level he leaves.
	/// </summary>
	public virtual void ProcessGameEvent(DungeonStairsEvent _event)
	{
		DungeonBuilderBase dungeon = _event.stairs.subDungeon;
		GridLevel from = GameManager.gridManager.CurrentGrid;
		from.gameObject.SetActive(false);
		// the panels of what lay where the player stood go with the level
		EventManager.AddEvent(new PickupRefreshEvent());
		if (GameManager.gridManager.GridStack.Contains(dungeon.MyGrid))
		{
			dungeon.MyGrid.gameObject.SetActive(true);
			GameManager.gridManager.SetCurrentGrid(dungeon.MyGrid);
			for (int i = 0; i < dungeon.MyGrid.xBlocks; i++)
				for (int j = 0; j < dungeon.MyGrid.yBlocks; j++)
					foreach (PickupBase pickup in dungeon.MyGrid.GetPickupList(i, j))
						if (pickup is DungeonStairsInteraction && ((DungeonStairsInteraction)pickup).subDungeon.MyGrid == from)
							GameManager.player.PlaceInGrid(dungeon.MyGrid, i, j);
			// the stairs the player arrives on show their panel, as after a step
			EventManager.AddEvent(new MoveEvent(GameManager.player.GridPosX, GameManager.player.GridPosY, false));
			return;
		}
		GameManager.gridManager.SetCurrentGrid(dungeon.BuildLevel());
		new DungeonStairsInteraction(GameManager.gridManager.RootDungeon, 3083).PlaceInGrid(dungeon.MyGrid, GameManager.player.GridPosX, GameManager.player.GridPosY);
		dungeon.AddEncounter(dungeon.MyGrid);
		dungeon.Populate();
		EventManager.AddEvent(new MoveEvent(GameManager.player.GridPosX, GameManager.player.GridPosY, false));
	}

	public virtual void ProcessGameEvent(ItemSpawnEvent _event)
	{
		new PickupInteraction(_event.item).PlaceInGrid(_event.grid, _event.gridX, _event.gridY);
	}

	public virtual void ProcessGameEvent(GoldSpawnEvent _event)
	{
		new GoldPickup(_event.amount).PlaceInGrid(_event.grid, _event.gridX, _event.gridY);
	}

	/// <summary>
	/// A shop selling, for its value, a potion drawn from the run's potion types (else a health or
	/// a mana potion).
	/// </summary>
	public virtual void ProcessGameEvent(PotionShopSpawnEvent _event)
	{
		List<Type> potions = InfoCarrier.GetInfoCarrier().PotionItemTypes;
		InventoryItem item = (InventoryItem)Activator.CreateInstance(Recipe.Choose(potions.Count > 0 ? potions.ToArray() : new Type[] { typeof(HealthPotionItem), typeof(ManaPotionItem) }, RandomType.Random));
		ShopInteraction shop = new ShopInteraction(item, item.Value, item.droppedSpriteNumber);
		shop.pickupEventType = typeof(UIAddPotionShopPanel);
		shop.PlaceInGrid(_event.grid, _event.gridX, _event.gridY);
	}

	/// <summary>
	/// The item goes into the inventory through InventoryAddItemEvent, which the handlers watching
	/// for an item hear, and its pickup off the grid.
	/// </summary>
	public virtual void ProcessGameEvent(ItemPickupEvent _event)
	{
		if (GameManager.player.Inventory.CanAddItem(_event.item))
		{
			EventManager.AddEvent(new InventoryAddItemEvent(GameManager.player, _event.item));
			_event.pickup.Kill();
			EventManager.AddEvent(new MoveEvent(GameManager.player.GridPosX, GameManager.player.GridPosY, false));
		}
	}

	/// <summary>
	/// The last boss leaves the way out where it fell, with the boss exit's panel.
	/// </summary>
	public virtual void ProcessGameEvent(DungeonBossExitSpawnEvent _event)
	{
		DungeonExitInteraction exit = new DungeonExitInteraction(3083);
		exit.pickupEventType = typeof(UIAddDungeonBossExitPanel);
		exit.PlaceInGrid(_event.grid, _event.gridX, _event.gridY);
	}

	/// <summary>
	/// A shop sells its item once, for its price; without the gold nothing happens.
	/// </summary>
	public virtual void ProcessGameEvent(ShopPickupEvent _event)
	{
		ShopInteraction shop = _event.shop;
		if (shop.spent || GameManager.player.Gold < shop.price || !GameManager.player.Inventory.CanAddItem(shop.item))
			return;
		shop.spent = true;
		EventManager.AddEvent(new SpendGoldEvent(GameManager.player, shop.price));
		EventManager.AddEvent(new InventoryAddItemEvent(GameManager.player, shop.item));
		shop.Kill();
		EventManager.AddEvent(new PickupRefreshEvent());
	}

	public virtual void ProcessGameEvent(EarnGoldEvent _event)
	{
		_event.player.Gold += _event.amount;
	}

	public virtual void ProcessGameEvent(SpendGoldEvent _event)
	{
		_event.player.Gold -= _event.amount;
	}
}
