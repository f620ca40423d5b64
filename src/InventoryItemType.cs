using System;

/// <summary>
/// Flags for what kind of item this is; slots and buildings accept items by these flags.
/// </summary>
[Flags]
public enum InventoryItemType
{
    None = 0,
    Physical = 1,
    Key = 2,
    Dropped = 4,
    PlayerInitialized = 8,
    Lockerable = 16,
    Stackable = 32,
    Trophy = 64,
    BossTrophy = 128
}
