using System.Collections.Generic;

/// <summary>
/// One block of a grid level. RevealLevel is 0 in fog, 1 when seen but concealed again, 2 when
/// revealed.
/// </summary>
public class GridBlock
{
	public int x;
	public int y;

	protected GridFlags flags;
	protected int revealLevel;
	protected int petrifiedSpriteNumber;
	protected int placementLevel;
	protected List<PickupBase> pickups;

	public GridBlock(int _x, int _y, GridFlags _flags)
	{
		x = _x;
		y = _y;
		flags = _flags;
		revealLevel = 0;
		petrifiedSpriteNumber = -1;
		placementLevel = 0;
		pickups = new List<PickupBase>();
	}

	public GridFlags Flags
	{
		get { return flags; }
		set { flags = value; }
	}

	public int RevealLevel
	{
		get { return revealLevel; }
		set { revealLevel = value; }
	}

	public int PetrifiedSpriteNumber
	{
		get { return petrifiedSpriteNumber; }
		set { petrifiedSpriteNumber = value; }
	}

	/// <summary>
	/// Distance rank from the player's start, set by the dungeon builder; placement uses it to
	/// keep stronger things further away.
	/// </summary>
	public int PlacementLevel
	{
		get { return placementLevel; }
		set { placementLevel = value; }
	}

	public List<PickupBase> Pickups
	{
		get { return pickups; }
	}

	public bool HasPickupType<T>()
	{
		foreach (PickupBase pickup in pickups)
		{
			if (pickup is T)
				return true;
		}
		return false;
	}
}
