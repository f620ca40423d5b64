using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds a dungeon level: the grid, then the list of pickup spawns that ItemGenerationEvent and
/// ItemPlacementEvent work on. A spawn event is built from its type with (GridLevel, GridPos)
/// followed by its own arguments; a GridPos of (-1, -1) leaves the block to placement.
/// Enemy bounds are fractions of the way from the start to the boss (BossLevel).
/// </summary>
public class DungeonBuilderBase
{
	protected string nameKey;
	protected int xBlocks;
	protected int yBlocks;
	protected bool isRoot;
	protected bool allowClassBonus;
	protected bool glyphWeighting;
	protected float bossLevel;
	protected float enemyLowerBound;
	protected float enemyUpperBound;
	protected float maxDistance;
	protected GridLevel myGrid;
	protected List<SpawnPickupEventBase> itemList;
	protected Type[] enemyKinds = { typeof(Goblin), typeof(Zombie), typeof(Serpent), typeof(Bandit), typeof(GooBlob), typeof(Warlock), typeof(Wraith), typeof(Golem), typeof(Gorgon) };
	protected Type[] glyphKinds = { typeof(HealGlyph), typeof(MightGlyph), typeof(PoisonGlyph), typeof(PetrifyGlyph), typeof(SwapGlyph), typeof(SummonGlyph), typeof(WallBlastGlyph), typeof(KnockBackGlyph) };
	protected Type[] subDungeonKinds = { typeof(BankSubDungeon), typeof(BloodFountainSubDungeon), typeof(DesertDragonSubDungeon), typeof(DragonHeartSubDungeon),
		typeof(ExplodingSignSubDungeon), typeof(GoatGodSubDungeon), typeof(GraveStoneSubDungeon), typeof(HitBallSubDungeon), typeof(KnowledgeGroveSubDungeon),
		typeof(MonsterShopSubDungeon), typeof(NewWorldSubDungeon), typeof(PanLabyrinthSubDungeon), typeof(PenMageSubDungeon), typeof(SeaWarriorSubDungeon),
		typeof(SolitudeSubDungeon), typeof(SorcererSubDungeon), typeof(SpiderTempleSubDungeon), typeof(SplosionSubDungeon), typeof(VenusSubDungeon),
		typeof(WizardExeSubDungeon), typeof(WizardQuestSubDungeon), typeof(YingYangSubDungeon) };

	public DungeonBuilderBase(string _nameKey, int _xBlocks, int _yBlocks, float _bossLevel, bool _allowClassBonus)
	{
		nameKey = _nameKey;
		xBlocks = _xBlocks;
		yBlocks = _yBlocks;
		bossLevel = _bossLevel;
		allowClassBonus = _allowClassBonus;
		isRoot = true;
		glyphWeighting = true;
		enemyLowerBound = 0f;
		enemyUpperBound = 0.5f;
		maxDistance = 0f;
		itemList = new List<SpawnPickupEventBase>();
	}

	public string Name
	{
		get { return TextManager.getTextManager().GetText("DungeonName_" + nameKey); }
	}

	public bool IsRoot { get { return isRoot; } }

	public bool AllowClassBonus { get { return allowClassBonus; } }

	public bool GlyphWeighting { get { return glyphWeighting; } }

	public float BossLevel { get { return bossLevel; } }

	public float EnemyLowerBound { get { return enemyLowerBound; } }

	public float EnemyUpperBound { get { return enemyUpperBound; } }

	/// <summary>
	/// The highest PlacementLevel on the grid, set when the grid is built.
	/// </summary>
	public float MaxDistance { get { return maxDistance; } }

	public GridLevel MyGrid { get { return myGrid; } }

	public List<SpawnPickupEventBase> ItemList { get { return itemList; } }

	public void AddItemEvent(Type _eventType)
	{
		AddItemEvent(_eventType, new object[0], new GridPos());
	}

	/// <summary>
	/// Queues a spawn event of _eventType built from the level, the block and _args; an item type
	/// (as a preparation's PickupSwapGenEvent names it) is queued as an ItemSpawnEvent of a new one.
	/// </summary>
	public void AddItemEvent(Type _eventType, object[] _args, GridPos _pos)
	{
		if (_eventType.IsSubclassOf(typeof(InventoryItem)))
		{
			_args = new object[] { Activator.CreateInstance(_eventType) };
			_eventType = typeof(ItemSpawnEvent);
		}
		object[] args = new object[_args.Length + 2];
		args[0] = myGrid;
		args[1] = _pos;
		Array.Copy(_args, 0, args, 2, _args.Length);
		itemList.Add((SpawnPickupEventBase)Activator.CreateInstance(_eventType, args));
	}

	/// <summary>
	/// Takes out the first spawn of that event type (or of an item of that type), if there is one.
	/// </summary>
	public void RemoveItemEvent(Type _eventType)
	{
		for (int i = 0; i < itemList.Count; i++)
		{
			ItemSpawnEvent itemSpawn = itemList[i] as ItemSpawnEvent;
			if (itemList[i].GetType() == _eventType || (itemSpawn != null && itemSpawn.item.GetType() == _eventType))
			{
				itemList.RemoveAt(i);
				return;
			}
		}
	}

	/// <summary>
	/// Adds the dungeon's own encounter to _level once it is built and entered: its handlers and its
	/// fixed speakers and triggers. A plain dungeon has none.
	/// </summary>
	public virtual void AddEncounter(GridLevel _level)
	{
	}

	/// <summary>
	/// Lays out the level: walls on a quarter of the blocks, floor elsewhere, the player's start
	/// cleared around and revealed, and each block's PlacementLevel as its distance from the start.
	/// A sub-dungeon's room is all floor, entered at (0,0), clear of its encounter's fixed places.
	/// </summary>
	public virtual GridLevel BuildLevel()
	{
		myGrid = GridLevel.CreateNew(xBlocks, yBlocks, isRoot, new Tileset(nameKey));
		GridPos start = isRoot ? new GridPos(Recipe.Range(1, xBlocks - 1, RandomType.Random), Recipe.Range(1, yBlocks - 1, RandomType.Random)) : new GridPos(0, 0);
		for (int i = 0; i < xBlocks; i++)
		{
			for (int j = 0; j < yBlocks; j++)
			{
				int distance = System.Math.Max(System.Math.Abs(i - start.x), System.Math.Abs(j - start.y));
				bool wall = isRoot && distance > 1 && Recipe.Range(0, 4, RandomType.Random) == 0;
				myGrid.terrain[i, j].Flags = wall ? GridFlags.Destructible : GridFlags.Passable;
				myGrid.terrain[i, j].PlacementLevel = distance;
				maxDistance = Mathf.Max(maxDistance, distance);
			}
		}
		GameManager.player.PlaceInGrid(myGrid, start.x, start.y);
		MoveHandler.Reveal(myGrid, start.x, start.y, false);
		myGrid.RenderTextures();
		return myGrid;
	}

	/// <summary>
	/// Queues the level's enemies, from level 1 near the start to the boss furthest away, one fewer
	/// of each level up to the boss's (nine of level 1 below a level-10 boss), so a level's kills can
	/// fill the player's bar of that level (5 experience per level); then the pickups and auras. A
	/// main dungeon first places stairs down to one or two random encounter sub-dungeons, the altars
	/// of the run's gods, a chest and a signpost, so that no enemy is given their blocks, and one of
	/// each glyph among its pickups; a sub-dungeon holds only its encounter.
	/// </summary>
	public virtual void Populate()
	{
		if (isRoot)
		{
			for (int i = Recipe.Range(1, 3, RandomType.Random); i > 0; i--)
			{
				GridPos pos = myGrid.GetRandomClearGridPos(RandomType.Random);
				new DungeonStairsInteraction((DungeonBuilderBase)Activator.CreateInstance(Recipe.Choose(subDungeonKinds, RandomType.Random)), 3083).PlaceInGrid(myGrid, pos.x, pos.y);
			}
			foreach (Type godType in InfoCarrier.GetInfoCarrier().GodTypes)
			{
				GridPos altarPos = myGrid.GetRandomClearGridPos(RandomType.Random);
				new AltarInteraction((GodBase)Activator.CreateInstance(godType)).PlaceInGrid(myGrid, altarPos.x, altarPos.y);
			}
			// a chest holding an item of the first tier, and a signpost telling of the dungeon
			GridPos chestPos = myGrid.GetRandomClearGridPos(RandomType.Random);
			new ChestInteraction((InventoryItem)Activator.CreateInstance(Recipe.Choose(InfoCarrier.GetInfoCarrier().itemTier1.ToArray(), RandomType.Random)), 3080).PlaceInGrid(myGrid, chestPos.x, chestPos.y);
			GridPos signPos = myGrid.GetRandomClearGridPos(RandomType.Random);
			new SignpostInteraction(TextManager.getTextManager().GetText(nameKey + "_Building_ToolTip"), 3082).PlaceInGrid(myGrid, signPos.x, signPos.y);
			// The run's own enemy and boss lists (a daily's) replace the builder's when set.
			List<Type> enemyTypes = InfoCarrier.GetInfoCarrier().EnemyTypes;
			List<Type> bossTypes = InfoCarrier.GetInfoCarrier().BossTypes;
			Type[] kinds = enemyTypes.Count > 0 ? enemyTypes.ToArray() : enemyKinds;
			for (int level = 1; level < bossLevel; level++)
			{
				for (int count = (int)bossLevel - level; count > 0; count--)
				{
					Type kind = kinds[Recipe.Range(0, kinds.Length, RandomType.EnemyChoice)];
					EventManager.AddEvent(new EnemySpawnEvent(kind, level, myGrid, GetSpawnPos(level / bossLevel)));
				}
			}
			EventManager.AddEvent(new EnemySpawnEvent(bossTypes.Count > 0 ? Recipe.Choose(bossTypes.ToArray(), RandomType.EnemyChoice) : typeof(GoblinBoss), (int)bossLevel, myGrid, GetSpawnPos(1f)));

			for (int i = 0; i < 3; i++)
			{
				AddItemEvent(typeof(ItemSpawnEvent), new object[] { new HealthPotionItem() }, new GridPos());
				AddItemEvent(typeof(ItemSpawnEvent), new object[] { new ManaPotionItem() }, new GridPos());
			}
			for (int i = 0; i < 5; i++)
				AddItemEvent(typeof(GoldSpawnEvent), new object[] { Recipe.Range(1, 6, RandomType.GoldPickupAmount) }, new GridPos());
			foreach (Type glyphType in glyphKinds)
				AddItemEvent(typeof(ItemSpawnEvent), new object[] { Activator.CreateInstance(glyphType) }, new GridPos());
		}
		EventManager.AddEvent(new ItemGenerationEvent(this));
		EventManager.AddEvent(new ItemPlacementEvent(this));
		EventManager.AddEvent(new GenerateAurasEvent(myGrid));
	}

	/// <summary>
	/// A clear block at the given fraction of the way from the start to the furthest block.
	/// </summary>
	protected GridPos GetSpawnPos(float _fraction)
	{
		int wanted = Mathf.Max(2, Mathf.RoundToInt(_fraction * maxDistance));
		GridPos pos = myGrid.GetRandomClearGridPos(RandomType.EnemyPlacement);
		for (int tries = 0; tries < 100 && pos.x != -1 && myGrid.terrain[pos.x, pos.y].PlacementLevel != wanted; tries++)
			pos = myGrid.GetRandomClearGridPos(RandomType.EnemyPlacement);
		return pos;
	}

	/// <summary>
	/// The run's ShopCount of shops in a main dungeon (else two), each selling for its value an item
	/// drawn from the run's ShopItemTypes (else from tier 1).
	/// </summary>
	public virtual void PlaceShops()
	{
		InfoCarrier carrier = InfoCarrier.GetInfoCarrier();
		Type[] pool = (carrier.ShopItemTypes.Count > 0 ? carrier.ShopItemTypes : carrier.itemTier1).ToArray();
		for (int i = 0; isRoot && i < (carrier.ShopCount > 0 ? carrier.ShopCount : 2); i++)
		{
			InventoryItem item = (InventoryItem)Activator.CreateInstance(Recipe.Choose(pool, RandomType.Random));
			GridPos pos = myGrid.GetRandomClearGridPos(RandomType.Random);
			new ShopInteraction(item, item.Value, item.droppedSpriteNumber).PlaceInGrid(myGrid, pos.x, pos.y);
		}
	}

	/// <summary>
	/// Raises each spawn of the item list; one still without a block is given a clear one.
	/// </summary>
	public virtual void PlacePickups()
	{
		foreach (SpawnPickupEventBase spawn in itemList)
		{
			if (spawn.gridX == -1)
			{
				GridPos pos = myGrid.GetRandomClearGridPos(RandomType.Random);
				spawn.gridX = pos.x;
				spawn.gridY = pos.y;
			}
			EventManager.AddEvent(spawn);
		}
		itemList.Clear();
	}
}
