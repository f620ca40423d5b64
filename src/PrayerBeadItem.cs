using UnityEngine;

/// <summary>
/// Glowing Guardian's gift for Absolution, Cleansing and Protection; carried for its conversion value.
/// </summary>
public class PrayerBeadItem : InventoryItem
{
    public PrayerBeadItem ()
        : base(0, 25, TextManager.getTextManager().GetText("InvItemName_PrayerBead"), "textures/Bang", InventoryItemType.Physical)
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_PrayerBead");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_PrayerBead");
        this.SetAllSpriteNumbers(9269);
    }
}
