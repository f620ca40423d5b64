using UnityEngine;


public class KegOManaItem : InventoryItem 
{
    public KegOManaItem () 
        : base(25, 70, TextManager.getTextManager().GetText("InvItemName_KegOMana"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_KegOMana");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_KegOMana");
        this.SetAllSpriteNumbers(19470);
        this.usable = true;
        this.useType = (InventoryItemUseInfo.Player);
    }

    public override void UseItem () {
        EventManager.AddEvent(new InventoryRemoveItemEvent(owner, this));
        // Removal is queued first, then each addition creates its own ManaPotionItem instance. The
        // base UseItem contributes nothing further.
        EventManager.AddEvent(new InventoryAddItemEvent(owner, new ManaPotionItem()));
        EventManager.AddEvent(new InventoryAddItemEvent(owner, new ManaPotionItem()));
        EventManager.AddEvent(new InventoryAddItemEvent(owner, new ManaPotionItem()));
        base.UseItem();
    }
}
