using System;

/// <summary>
/// Flags for what an item can be used on and how it is aimed.
/// </summary>
[Flags]
public enum InventoryItemUseInfo
{
    Player = 1,
    Enemy = 2,
    Wall = 4,
    Targeted = 8,
    Direction = 16,
    Ranged = 32,
    NotBoss = 64,
    Teleport = 128
}
