/*
 * While it sits in a player's inventory, it gives that player a BurningStrikeEffect instance.
 * AddedToInventory adds the instance and RemovedFromInventory takes it away, each before calling
 * the base item's hook.
 */
using UnityEngine;

/// <summary>
/// Carried heart: strikes set enemies burning.
/// </summary>
public class FireHeartItem : InventoryItem
{
    public FireHeartItem ()
        : base(20, 45, TextManager.getTextManager().GetText("InvItemName_FireHeart"), "textures/Bang", InventoryItemType.Physical)
    {
        // Keeps the Physical type given to the base constructor and adds Lockerable to it.
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_FireHeart");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_FireHeart");
        this.SetAllSpriteNumbers(9224);
        // This is the same effect type that the inventory hooks give the owner.
        this.AddedEffects.AddEffect(typeof(BurningStrikeEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.Effects.AddEffectInstance(typeof(BurningStrikeEffect), new BurningStrikeEffect(_player.Effects));
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.Effects.RemoveEffectInstance(typeof(BurningStrikeEffect), new BurningStrikeEffect(_player.Effects));
        base.RemovedFromInventory(_player);
    }
}
