/*
 * A potion whose use spends a charge, registers a new PlayerAntidoteHandler and then finishes the
 * drink. Its name, description and explanation come from the text table.
 */
using UnityEngine;

/// <summary>
/// Drinking it makes the player immune to the next poison strike.
/// </summary>
public class AntidotePotionItem : PotionBaseItem
{
    /// <summary>
    /// The flags mark it as a key item that can be dropped and kept in a locker.
    /// </summary>
    public AntidotePotionItem () 
        : base(10, 10, TextManager.getTextManager().GetText("InvItemName_AntidotePotion"), "textures/Bang", InventoryItemType.Key | InventoryItemType.Dropped | InventoryItemType.Lockerable)
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_AntidotePotion");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_AntidotePotion");
        this.SetAllSpriteNumbers(17410);
    }

    public override void UseItem () {
        this.SpendCharge();
        EventManager.AddHandler(new PlayerAntidoteHandler());
        this.FinishQuaff();
    }
}
