using UnityEngine;


public class KegOHealthItem : InventoryItem 
{
    public KegOHealthItem () 
        : base(25, 70, TextManager.getTextManager().GetText("InvItemName_KegOHealth"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_KegOHealth");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_KegOHealth");
        this.SetAllSpriteNumbers(19469);
        this.usable = true;
        this.useType = (InventoryItemUseInfo.Player);
    }

    public override void UseItem () {
        EventManager.AddEvent(new InventoryRemoveItemEvent(owner, this));
        // Each addition creates its own HealthPotionItem instance, and each starts with one charge
        // from that class's constructor.
        EventManager.AddEvent(new InventoryAddItemEvent(owner, new HealthPotionItem()));
        EventManager.AddEvent(new InventoryAddItemEvent(owner, new HealthPotionItem()));
        EventManager.AddEvent(new InventoryAddItemEvent(owner, new HealthPotionItem()));
        base.UseItem();
    }
}
