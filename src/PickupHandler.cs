using System;

/// <summary>
/// Picks up items and buys from shops; counts the trophies spawned on the level.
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
		typeList.Add(typeof(ItemPickupEvent));
		typeList.Add(typeof(ShopPickupEvent));
		typeList.Add(typeof(DungeonBossExitSpawnEvent));
	}

	public virtual void ProcessGameEvent(ItemPickupEvent _event)
	{
		throw new NotImplementedException("J40");
	}

	/// <summary>
	/// The last boss leaves the way out where it fell.
	/// </summary>
	public virtual void ProcessGameEvent(DungeonBossExitSpawnEvent _event)
	{
		new DungeonExitInteraction(3083).PlaceInGrid(_event.grid, _event.gridX, _event.gridY);
	}

	public virtual void ProcessGameEvent(ShopPickupEvent _event)
	{
		throw new NotImplementedException("J40");
	}
}
