/*
 * An item that raises the player's base damage by 3 while held. It adds the 3 when it enters the
 * inventory and subtracts it when it leaves, then calls the base hook.
 */
using UnityEngine;

/// <summary>
/// Taurog's gift: +3 base damage.
/// </summary>
public class TaurogBladeItem : InventoryItem
{
    public TaurogBladeItem ()
        : base(0, 20, TextManager.getTextManager().GetText("InvItemName_TaurogBlade"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_TaurogBlade");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_TaurogBlade");
        this.SetAllSpriteNumbers(9257);
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.BaseDamage += 3;
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        // This must undo exactly what the add hook gave, so change both 3s together.
        _player.BaseDamage -= 3;
        base.RemovedFromInventory(_player);
    }
}
