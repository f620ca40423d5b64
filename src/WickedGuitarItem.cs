/*
 * Defines a carried guitar that gives its holder a slowing strike effect. The constructor sets its
 * texts, sprite and flags, and the two inventory hooks add that effect to the player and take it
 * away again.
 */
using UnityEngine;

/// <summary>
/// Carried guitar: strikes slow enemies.
/// </summary>
public class WickedGuitarItem : InventoryItem
{
    public WickedGuitarItem ()
        : base(25, 70, TextManager.getTextManager().GetText("InvItemName_WickedGuitar"), "textures/Bang", InventoryItemType.Physical)
    {
        // The |= keeps the Physical flag from the base constructor and adds Lockerable to it.
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_WickedGuitar");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_WickedGuitar");
        this.SetAllSpriteNumbers(9245);
        this.AddedEffects.AddEffect(typeof(SlowStrikeEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.Effects.AddEffectInstance(typeof(SlowStrikeEffect), new SlowStrikeEffect(_player.Effects));
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        // Removal passes the same effect type as AddedToInventory, so change the two together.
        _player.Effects.RemoveEffectInstance(typeof(SlowStrikeEffect), new SlowStrikeEffect(_player.Effects));
        base.RemovedFromInventory(_player);
    }
}
