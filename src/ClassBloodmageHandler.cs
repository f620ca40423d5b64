/*
 * Registers for item-use and bloodpool events; drinking a bloodpool adds one mana whenever the
 * player has BloodMagePowerHungryEffect.
 */
using UnityEngine;

public class ClassBloodmageHandler : GameEventHandler
{

    public ClassBloodmageHandler() : base(15)
    {
        typeList.Add(typeof(InventoryTryUseItemEvent));
        typeList.Add(typeof(PlayerDrinkBloodpoolEvent));
    }

    public virtual void ProcessGameEvent(InventoryTryUseItemEvent _event)
    {
        if (_event.itemType == typeof(ManaPotionItem))
        {
        }
    }

    public virtual void ProcessGameEvent(PlayerDrinkBloodpoolEvent _event)
    {
        if (_event.player.Effects.CheckEffect(typeof(BloodMagePowerHungryEffect)))
        {
            _event.player.AddMana(1);
        }
    }
}
