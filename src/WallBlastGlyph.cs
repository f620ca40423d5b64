using UnityEngine;

public class WallBlastGlyph : GlyphItem
{
    public WallBlastGlyph () 
        : base(0, 100, 6, typeof(LoadWallBlastGlyphEvent), TextManager.getTextManager().GetText("InvItemName_WallBlastGlyph"), "G_Endwall")
    {
        this.spendManaImmediately = false;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_WallBlastGlyph");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_WallBlastGlyph");
        this.longDescription = TextManager.getTextManager().GetText("InvItemLongDesc_WallBlastGlyph");
        this.spriteNumber = 1027;
        this.AddedEffects.AddEffect(typeof(StoneSkinEffect));

        // It has Wall and Direction but not Targeted. So CanBeUsedOnWalls is true, while
        // CanBeUsedOnEnemies and CanBeDragCasted are false.
        this.useType = InventoryItemUseInfo.Wall | InventoryItemUseInfo.Direction;
    }
}
