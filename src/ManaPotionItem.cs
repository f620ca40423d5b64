/*
 * A potion that, on use, queues a QuaffManaPotionEvent for one potion. The mana potion handler
 * turns it into 10 mana unless mana burn holds.
 */
using UnityEngine;

public class ManaPotionItem : PotionBaseItem
{
    public ManaPotionItem () 
        : base(10, 10, TextManager.getTextManager().GetText("InvItemName_ManaPotion"), "textures/ManaPotion", InventoryItemType.Key | InventoryItemType.Dropped | InventoryItemType.PlayerInitialized)
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_ManaPotion");
        this.SetAllSpriteNumbers(17409);
    }

    public override void UseItem () {
        this.SpendCharge();
        EventManager.AddEvent(new QuaffManaPotionEvent(owner, 1));
        this.FinishQuaff();
    }

    public override void MouseOverItem () {
        base.MouseOverItem();

        // Hovering over the potion queues the same event as a simulated one for a preview. The
        // standard handler's simulated method does nothing with it.
        EventManager.AddSimulatedEvent(new QuaffManaPotionEvent(owner, 1));
    }
}
