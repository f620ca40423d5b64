/// <summary>
/// Which form of an item's info panel to show, simple through codex.
/// </summary>
public enum ItemInfoDisplayType
{
    simple,
    full,
    inventory,
    inventory_use,
    shop_full,
    shop_top,
    codex
}
