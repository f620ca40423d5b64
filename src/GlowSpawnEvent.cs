using Common;

/// <summary>
/// Places a tutorial glow on a tile; overFog keeps it visible above unrevealed tiles.
/// </summary>
public class GlowSpawnEvent : SpawnPickupEventBase
{
	public bool overFog;

	public GlowSpawnEvent(GridLevel _grid, GridPos _pos, bool _overFog) : base(_grid, _pos)
	{
		overFog = _overFog;
	}
}
