using System.Collections.Generic;

/// <summary>
/// What the last run brought home: the items carried out and the gold.
/// </summary>
public struct LootData
{
	public List<InventoryItem> loot;
	public int goldPocket;
	public int goldTotal;
}
