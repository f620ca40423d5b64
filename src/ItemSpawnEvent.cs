/// <summary>
/// Stored by default; puts the item as a pickup on the level at the grid position.
/// </summary>
public class ItemSpawnEvent : SpawnPickupEventBase
{
	public InventoryItem item;

	public ItemSpawnEvent(GridLevel _grid, GridPos _pos, InventoryItem _item) : base(_grid, _pos)
	{
		item = _item;
	}

	public override string ToString()
	{
		return base.ToString() + " Spawn " + item.GetType().Name + " at x: " + gridX + " y: " + gridY;
	}
}
