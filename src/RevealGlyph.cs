using UnityEngine;

public class RevealGlyph : GlyphItem
{
    /// <summary>
    /// Unlike the other glyphs, the cast event type is passed directly and spendManaImmediately
    /// keeps its base value.
    /// </summary>
    public RevealGlyph () 
        : base(0, 100, 2, typeof(RevealGlyphCastEvent), TextManager.getTextManager().GetText("InvItemName_RevealGlyph"), "G_Reveal")
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_RevealGlyph");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_RevealGlyph");
        this.longDescription = TextManager.getTextManager().GetText("InvItemLongDesc_RevealGlyph");
        this.spriteNumber = 1025;

        this.useType = InventoryItemUseInfo.Player | InventoryItemUseInfo.Targeted;                // only need player

    }
}
