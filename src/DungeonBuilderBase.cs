using System;
using System.Collections.Generic;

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

	public void AddItemEvent(Type _eventType, object[] _args, GridPos _pos)
	{
		object[] args = new object[_args.Length + 2];
		args[0] = myGrid;
		args[1] = _pos;
		Array.Copy(_args, 0, args, 2, _args.Length);
		itemList.Add((SpawnPickupEventBase)Activator.CreateInstance(_eventType, args));
	}

	/// <summary>
	/// Takes out the first spawn of that event type, if there is one.
	/// </summary>
	public void RemoveItemEvent(Type _eventType)
	{
		for (int i = 0; i < itemList.Count; i++)
		{
			if (itemList[i].GetType() == _eventType)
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

	public virtual void PlaceShops()
	{
		throw new NotImplementedException("J35");
	}

	public virtual void PlacePickups()
	{
		throw new NotImplementedException("J35");
	}
}
