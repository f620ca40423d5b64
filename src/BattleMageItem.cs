/*
 * An item that gives the player a MagicDamageEffect while it is carried and takes one away when it
 * is removed. AddedEffects also lists that effect type for the item.
 */
using UnityEngine;

/// <summary>
/// Worn armour: melee damage counts as magical.
/// </summary>
public class BattleMageItem : InventoryItem
{
    public BattleMageItem ()
        : base(20, 45, TextManager.getTextManager().GetText("InvItemName_BattleMage"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_BattleMage");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_BattleMage");
        this.SetAllSpriteNumbers(9225);
        this.AddedEffects.AddEffect(typeof(MagicDamageEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.Effects.AddEffectInstance(typeof(MagicDamageEffect), new MagicDamageEffect(_player.Effects));
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        // A fresh instance is removed here, not a stored one. Because removal subtracts its
        // EffectCount, stacks from other sources stay, and the effect goes only at zero.
        _player.Effects.RemoveEffectInstance(typeof(MagicDamageEffect), new MagicDamageEffect(_player.Effects));
        base.RemovedFromInventory(_player);
    }
}
