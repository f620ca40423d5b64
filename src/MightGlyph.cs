using UnityEngine;

public class MightGlyph : GlyphItem
{
    public MightGlyph () 
        : base(0, 100, 2, typeof(LoadMightGlyphEvent), TextManager.getTextManager().GetText("InvItemName_MightGlyph"), "G_Might")
    {
        this.spendManaImmediately = false;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_MightGlyph");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_MightGlyph");
        this.longDescription = TextManager.getTextManager().GetText("InvItemLongDesc_MightGlyph");
        this.spriteNumber = 1030;

        this.AddedEffects.AddEffect(typeof(MightEffect));

        this.useType = InventoryItemUseInfo.Player | InventoryItemUseInfo.Targeted;
    }

    public override bool CanUseNow()
    {
        bool b = base.CanUseNow();
        if (owner == null)
            return false;

        // An existing MightEffect blocks use unless ChemistMightStackingEffect is also present, in
        // which case the base usability stands. A null owner has already returned false before
        // this check.
        if (Owner.Effects.CheckEffect(typeof(MightEffect)) && !Owner.Effects.CheckEffect(typeof(ChemistMightStackingEffect)))
            b = false;

        return b;
    }
}
