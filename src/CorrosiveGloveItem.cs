/*
 * A lockerable physical item that grants corrosion immunity while it is held. The constructor
 * lists ImmuneCorrosionEffect among its added effects. Pickup adds an instance of that effect to
 * the player's effect manager, and loss removes one again, so the two inventory hooks must stay
 * paired.
 */
using UnityEngine;

/// <summary>
/// Worn glove: immunity to corrosion.
/// </summary>
public class CorrosiveGloveItem : InventoryItem
{
    public CorrosiveGloveItem ()
        : base(20, 45, TextManager.getTextManager().GetText("InvItemName_CorrosiveGlove"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_CorrosiveGlove");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_CorrosiveGlove");
        this.SetAllSpriteNumbers(9231);
        this.AddedEffects.AddEffect(typeof(ImmuneCorrosionEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.Effects.AddEffectInstance(typeof(ImmuneCorrosionEffect), new ImmuneCorrosionEffect(_player.Effects));
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.Effects.RemoveEffectInstance(typeof(ImmuneCorrosionEffect), new ImmuneCorrosionEffect(_player.Effects));
        base.RemovedFromInventory(_player);
    }
}
