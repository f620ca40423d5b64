using UnityEngine;

public class HealthPendantItem : InventoryItem 
{
    public HealthPendantItem () 
        : base(15, 35, TextManager.getTextManager().GetText("InvItemName_HealthPendant"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_HealthPendant");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_HealthPendant");
        this.SetAllSpriteNumbers(9216);

    }

    /// <summary>
    /// Adding and removing apply equal and opposite changes, so HealthMax returns to its earlier
    /// value afterwards. The base calls then set or clear owner.
    /// </summary>
    public override void AddedToInventory(PlayerObject _player) {
        _player.HealthMax += 10;
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.HealthMax -= 10;
        base.RemovedFromInventory(_player);
    }
}
