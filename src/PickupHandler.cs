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
	}

	public virtual void ProcessGameEvent(ItemPickupEvent _event)
	{
		throw new NotImplementedException("J40");
	}

	public virtual void ProcessGameEvent(ShopPickupEvent _event)
	{
		throw new NotImplementedException("J40");
	}
}
