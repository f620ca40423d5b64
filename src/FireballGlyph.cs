/*
 * A targeted glyph that costs 6 mana and is cast at range on an enemy. Using it raises
 * LoadFireballGlyphEvent, which starts aiming before anything is paid.
 */
using UnityEngine;

public class FireballGlyph : GlyphItem
{
    public FireballGlyph () 
        : base(0, 100, 6, typeof(LoadFireballGlyphEvent), TextManager.getTextManager().GetText("InvItemName_FireballGlyph"), "G_Fireball")
    {
        // Cleared so that UseItem raises the Load event unpaid; the mana is charged only after a
        // target is clicked.
        this.spendManaImmediately = false;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_FireballGlyph");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_FireballGlyph");
        this.longDescription = TextManager.getTextManager().GetText("InvItemLongDesc_FireballGlyph");
        this.spriteNumber = 1024;

        this.useType = InventoryItemUseInfo.Enemy | InventoryItemUseInfo.Targeted | InventoryItemUseInfo.Ranged;
    }
}
