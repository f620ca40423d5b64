/*
 * A carried wand that gives its holder a spell pierce effect while it is in the inventory, and
 * takes that effect away again when it leaves.
 */
using UnityEngine;

/// <summary>
/// Carried wand: spells pierce magical resistance.
/// </summary>
public class PierceWandItem : InventoryItem
{
    public PierceWandItem ()
        : base(20, 45, TextManager.getTextManager().GetText("InvItemName_PierceWand"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_PierceWand");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_PierceWand");
        this.SetAllSpriteNumbers(9240);
        // This only lists the effect on the item; the holder's own instance is added when the item
        // enters the inventory.
        this.AddedEffects.AddEffect(typeof(SpellPierceEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.Effects.AddEffectInstance(typeof(SpellPierceEffect), new SpellPierceEffect(_player.Effects));
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        // This mirrors the add above with a new instance of the same type, so entries and exits
        // stay paired.
        _player.Effects.RemoveEffectInstance(typeof(SpellPierceEffect), new SpellPierceEffect(_player.Effects));
        base.RemovedFromInventory(_player);
    }
}
