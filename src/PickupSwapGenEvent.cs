/*
 * Bundles a builder with lists of pickup Types to add and to remove. The lists are kept as the
 * same instances, not copied, so later changes to them show through. storeEvent stays true.
 */
using System;
using System.Collections.Generic;

public class PickupSwapGenEvent : GameEvent
{
    public DungeonBuilderBase parentBuilder;
    public List<Type> addPickups;
    public List<Type> removePickups;

	public PickupSwapGenEvent(DungeonBuilderBase _parentBuilder, List<Type> _addPickups, List<Type> _removePickups)
	{
        parentBuilder = _parentBuilder;
        addPickups = _addPickups;
        removePickups = _removePickups;
    }
}
