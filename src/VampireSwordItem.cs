/*
 * Defines a sword that gives its holder a life-steal effect with a count of 2. The constructor
 * sets its texts, sprite and flags, and the two inventory hooks add that effect to the player and
 * take it away again.
 */
using UnityEngine;

/// <summary>
/// Worn sword: two stacks of life steal.
/// </summary>
public class VampireSwordItem : InventoryItem
{
    public VampireSwordItem ()
        : base(20, 45, TextManager.getTextManager().GetText("InvItemName_VampireSword"), "textures/Bang", InventoryItemType.Physical)
    {
        // The |= keeps the Physical flag from the base constructor and adds Lockerable to it.
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_VampireSword");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_VampireSword");
        this.SetAllSpriteNumbers(9228);
        this.AddedEffects.AddEffect(typeof(PlayerLifeStealEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.Effects.AddEffectInstance(typeof(PlayerLifeStealEffect), new PlayerLifeStealEffect(_player.Effects, 2));
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        // Passes the same type and count of 2 as AddedToInventory, so change the two together.
        _player.Effects.RemoveEffectInstance(typeof(PlayerLifeStealEffect), new PlayerLifeStealEffect(_player.Effects, 2));
        base.RemovedFromInventory(_player);
    }
}
