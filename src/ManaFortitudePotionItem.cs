/*
 * This potion acts on its owner directly instead of queuing a quaff event, so the mana potion
 * handler's mana burn check never applies to it.
 */
using UnityEngine;

/// <summary>
/// Drinking it clears mana burn and adds one max mana.
/// </summary>
public class ManaFortitudePotionItem : PotionBaseItem
{
    public ManaFortitudePotionItem () 
        : base(10, 10, TextManager.getTextManager().GetText("InvItemName_ManaFortitudePotion"), "textures/Bang", InventoryItemType.Key | InventoryItemType.Dropped | InventoryItemType.Lockerable)
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_ManaFortitudePotion");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_ManaFortitudePotion");
        this.SetAllSpriteNumbers(17416);
        // RemovedEffects lists mana burn as the effect this item takes away.
        this.RemovedEffects.AddEffect(typeof(ManaBurnEffect));
    }

    public override void UseItem () {
        // SpendCharge comes first and FinishQuaff last, so the effects happen between the two
        // calls, as in the other potions.
        this.SpendCharge();
        owner.Effects.RemoveEffect(typeof(ManaBurnEffect));
        owner.ManaMax += 1;
        this.FinishQuaff();
    }
}
