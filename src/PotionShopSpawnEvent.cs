using Common;

/// <summary>
/// Places a potion shop.
/// </summary>
public class PotionShopSpawnEvent : SpawnPickupEventBase
{
	public PotionShopSpawnEvent(GridLevel _grid, GridPos _pos) : base(_grid, _pos)
	{
	}
}
