using Common;

/// <summary>
/// Tries to bind a typed key to the item under the mouse.
/// </summary>
public class InventoryTrySetHotkeyEvent : GameEvent
{
	public string key;
	public Inventory inventory;

	public InventoryTrySetHotkeyEvent(string _key, Inventory _inventory)
	{
		key = _key;
		inventory = _inventory;
	}
}
