/*
 * While the item is carried, the player holds a DeathProtectionEffect instance and a
 * PlayerDeathProtectionHandler is added to the EventManager. Removing the item takes the instance
 * away and removes the handler only when no DeathProtectionEffect remains.
 */
using UnityEngine;

/// <summary>
/// Vicious item: one death protection while carried.
/// </summary>
public class NamtarWardItem : InventoryItem
{
    public NamtarWardItem ()
        : base(30, 80, TextManager.getTextManager().GetText("InvItemName_NamtarWard"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_NamtarWard");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_NamtarWard");
        this.SetAllSpriteNumbers(9250);
        // This lists the effect among the item's AddedEffects; the player's own instance is added
        // in AddedToInventory.
        this.AddedEffects.AddEffect(typeof(DeathProtectionEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.Effects.AddEffectInstance(typeof(DeathProtectionEffect), new DeathProtectionEffect(_player.Effects));
        EventManager.AddHandler(new PlayerDeathProtectionHandler());
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.Effects.RemoveEffectInstance(typeof(DeathProtectionEffect), new DeathProtectionEffect(_player.Effects));
        // If another source still gives death protection, the handler stays in place.
        if (!_player.Effects.CheckEffect(typeof(DeathProtectionEffect)))
            EventManager.RemoveHandler(EventManager.GetHandlerByType(typeof(PlayerDeathProtectionHandler)));
        base.RemovedFromInventory(_player);
    }
}
