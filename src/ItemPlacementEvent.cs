/*
 * Carries a dungeon builder reference as its only payload; storeEvent keeps its default.
 */
using UnityEngine;

public class ItemPlacementEvent : GameEvent
{
    public DungeonBuilderBase parentBuilder;

    public ItemPlacementEvent(DungeonBuilderBase _parentBuilder)
    {
        parentBuilder = _parentBuilder;
    }
} 
