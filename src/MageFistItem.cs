/*
 * A lockerable physical item that raises the holder's base damage by 2 and adds a
 * MagicDamageEffect instance when picked up. Dropping it undoes both.
 */
using UnityEngine;

/// <summary>
/// Vicious item: +2 base damage, dealt as magic.
/// </summary>
public class MageFistItem : InventoryItem
{
    public MageFistItem ()
        : base(30, 80, TextManager.getTextManager().GetText("InvItemName_MageFist"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_MageFist");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_MageFist");
        this.SetAllSpriteNumbers(9251);
        // AddedEffects lists the effect type this item grants, apart from the instance put on the
        // player at pickup.
        this.AddedEffects.AddEffect(typeof(MagicDamageEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.BaseDamage += 2;
        _player.Effects.AddEffectInstance(typeof(MagicDamageEffect), new MagicDamageEffect(_player.Effects));
        base.AddedToInventory(_player);
    }

    /// <summary>
    /// Mirrors AddedToInventory step for step, so picking the item up and dropping it leaves base
    /// damage unchanged: +2, then -2.
    /// </summary>
    public override void RemovedFromInventory(PlayerObject _player) {
        _player.BaseDamage -= 2;
        _player.Effects.RemoveEffectInstance(typeof(MagicDamageEffect), new MagicDamageEffect(_player.Effects));
        base.RemovedFromInventory(_player);
    }
}
