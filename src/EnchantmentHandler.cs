/*
 * Applies a pickup swap during dungeon generation: each pickup type listed for removal is taken
 * out of the builder's item events, and then each listed type is added with a default GridPos.
 */
using System;
using UnityEngine;

// Handles logic for seeing certain events and then messing with the unit's behavior

public class EnchantmentHandler : GameEventHandler {

    public EnchantmentHandler()
        : base(1)
    {
        typeList.Add(typeof(PickupSwapGenEvent));
    }

    public virtual void ProcessGameEvent(PickupSwapGenEvent _event)
    {
        DungeonBuilderBase builder = _event.parentBuilder;

        foreach (Type pickup in _event.removePickups)
        {
            builder.RemoveItemEvent(pickup);
        }
        foreach (Type pickup in _event.addPickups)
        {
            object[] args;
            // Gold spawns get a chooser over pile sizes 1, 2 or 3 as their constructor argument;
            // other pickup types are added with no arguments.
            if (pickup == typeof(GoldSpawnEvent))
            {
                // force gold pile size
                Chooser nc = new Chooser(new object[] { 1, 2, 3 }, true, RandomType.GoldPickupAmount);
                args = new object[] { nc };
            }
            else
            {
                args = new object[] { };
            }
            builder.AddItemEvent(pickup, args, new GridPos());
        }
    }
}
