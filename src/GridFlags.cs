using System;

/// <summary>
/// What a grid block is: floor (Passable), pit (Flyable), wall (Destructible). Occupied marks a
/// block taken by a pickup or an enemy, Dirty one whose tile must be redrawn.
/// </summary>
[Flags]
public enum GridFlags
{
	None = 0,
	Passable = 1,
	Flyable = 2,
	Destructible = 4,
	Occupied = 8,
	Dirty = 16
}
