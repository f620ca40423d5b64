using UnityEngine;


public class SummonGlyph : GlyphItem
{
    public SummonGlyph () 
        : base(0, 100, 5, typeof(LoadSummonGlyphEvent), TextManager.getTextManager().GetText("InvItemName_SummonGlyph"), "G_Summon")
    {
        this.spendManaImmediately = false;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_SummonGlyph");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_SummonGlyph");
        this.longDescription = TextManager.getTextManager().GetText("InvItemLongDesc_SummonGlyph");
        this.spriteNumber = 1026;

        // Without the Targeted flag, IsTargeted and CanBeDragCasted both return false for this
        // glyph.
        this.useType = InventoryItemUseInfo.Player;                                 // can't be used on walls or enemies
    }
}
