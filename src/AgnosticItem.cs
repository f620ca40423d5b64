/*
 * Puts a GodProtectionEffect on the player's effects when the item enters the inventory and
 * removes one when it leaves, each before the base handling runs.
 */
using UnityEngine;

/// <summary>
/// Carried collar: piety losses are not shown in the god's log.
/// </summary>
public class AgnosticItem : InventoryItem
{
    public AgnosticItem ()
        : base(20, 45, TextManager.getTextManager().GetText("InvItemName_Agnostic"), "textures/Bang", InventoryItemType.Physical)
    {
        // Lockerable is added on top of Physical, so guild lockers can hold the item.
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_Agnostic");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_Agnostic");
        this.SetAllSpriteNumbers(9232);
        this.AddedEffects.AddEffect(typeof(GodProtectionEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        // The effect is built on the player's own effect manager, so it belongs to that player.
        _player.Effects.AddEffectInstance(typeof(GodProtectionEffect), new GodProtectionEffect(_player.Effects));
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.Effects.RemoveEffectInstance(typeof(GodProtectionEffect), new GodProtectionEffect(_player.Effects));
        base.RemovedFromInventory(_player);
    }
}
