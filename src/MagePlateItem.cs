/*
 * A lockerable physical item that adds a 25 percent magic resistance instance when picked up and
 * removes a matching one when dropped.
 */
using UnityEngine;

/// <summary>
/// Worn armour: 25% magical resistance.
/// </summary>
public class MagePlateItem : InventoryItem
{
    public MagePlateItem ()
        : base(20, 45, TextManager.getTextManager().GetText("InvItemName_MagePlate"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_MagePlate");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_MagePlate");
        this.SetAllSpriteNumbers(9235);
        this.AddedEffects.AddEffect(typeof(MagicResistEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        // The effect cuts 25f to 25 and sets totalResistance to min(25, MaxResistance). With a
        // MaxResistance of 20, this instance alone gives 20.
        _player.Effects.AddEffectInstance(typeof(MagicResistEffect), new MagicResistEffect(_player.Effects, 25f, _player.MaxResistance));
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        // Separate subtracts only resistancePercentage, so the 25 taken off matches the 25 added,
        // even if MaxResistance changed in between.
        _player.Effects.RemoveEffectInstance(typeof(MagicResistEffect), new MagicResistEffect(_player.Effects, 25f, _player.MaxResistance));
        base.RemovedFromInventory(_player);
    }
}
