using UnityEngine;

public class HealthPotionItem : PotionBaseItem
{
    public HealthPotionItem () 
        : base(10, 10, TextManager.getTextManager().GetText("InvItemName_HealthPotion"), "textures/HealthPotion", InventoryItemType.Key | InventoryItemType.Dropped | InventoryItemType.PlayerInitialized)
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_HealthPotion");
        this.SetAllSpriteNumbers(17408);

        this.usable = true;
        this.RemovedEffects.AddEffect(typeof(PoisonPlayerEffect));
        this.Charges = 1;
        this.ConvertPerCharge = true;
        // val is 10 here, so each use subtracts 10, and after its one charge Value reaches 0.
        this.valuePerCharge = this.val;

        this.useType = InventoryItemUseInfo.Player | InventoryItemUseInfo.Targeted;
    }

    public override void UseItem () {
        this.Charges--;
        this.Value -= this.valuePerCharge;
        if (this.Value < 0)
            this.Value = 0;
        // Charges starts at 1, so the first use drops it to 0 and queues removal. The cure and
        // quaff events are still queued after that.
        if (this.Charges <= 0)
            EventManager.AddEvent(new InventoryRemoveItemEvent(owner, this));

        if (owner.Effects.CheckEffect(typeof(PoisonPlayerEffect))) {
            EventManager.AddEvent(new PlayerPoisonCureEvent(owner, CureTypeEnum.HealthPotion));
        }

        EventManager.AddEvent(new QuaffHealthPotionEvent(owner, 1));
        EventManager.AddEvent(new AudioPotionQuaffEvent(0f));

        base.UseItem();
    }

    public override void MouseOverItem () {
        base.MouseOverItem();

        EventManager.AddSimulatedEvent(new QuaffHealthPotionEvent(owner, 1));
    }
}
