/*
 * Defines a carried ward that gives its holder a damage-reduction effect. The constructor sets its
 * texts, sprite and flags, and the two inventory hooks add that effect to the player and take it
 * away again.
 */
using UnityEngine;

/// <summary>
/// Carried ward: reduces damage taken.
/// </summary>
public class ViperWardItem : InventoryItem
{
    public ViperWardItem ()
        : base(20, 45, TextManager.getTextManager().GetText("InvItemName_ViperWard"), "textures/Bang", InventoryItemType.Physical)
    {
        // The |= keeps the Physical flag from the base constructor and adds Lockerable to it.
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_ViperWard");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_ViperWard");
        this.SetAllSpriteNumbers(9237);
        this.AddedEffects.AddEffect(typeof(DamageReductionEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.Effects.AddEffectInstance(typeof(DamageReductionEffect), new DamageReductionEffect(_player.Effects));
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        // Removal passes the same effect type as AddedToInventory, so change the two together.
        _player.Effects.RemoveEffectInstance(typeof(DamageReductionEffect), new DamageReductionEffect(_player.Effects));
        base.RemovedFromInventory(_player);
    }
}
