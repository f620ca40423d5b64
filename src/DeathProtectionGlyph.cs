using UnityEngine;

/// <summary>
/// Cast on the player: the next blow that would kill leaves the player alive instead. Only one
/// protection can be held at a time.
/// </summary>
public class DeathProtectionGlyph : GlyphItem
{
    public DeathProtectionGlyph () 
        : base(0, 100, 10, null, TextManager.getTextManager().GetText("InvItemName_DeathProtectionGlyph"), "G_Apheelsik")
    {
        this.spendManaImmediately = false;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_DeathProtectionGlyph");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_DeathProtectionGlyph");
        this.longDescription = TextManager.getTextManager().GetText("InvItemLongDesc_DeathProtectionGlyph");
        this.spriteNumber = 1031;
        this.AddedEffects.AddEffect(typeof(DeathProtectionEffect));

        this.useType = InventoryItemUseInfo.Player | InventoryItemUseInfo.Targeted;
    }

    public override bool CanUseNow()
    {
        bool b = base.CanUseNow();
        if (owner == null)
            return false;

        if (EventManager.GetHandlerByType(typeof(PlayerDeathProtectionHandler)) != null)
            b = false;

        return b;
    }

    public override void UseItem () {
        if (this.PayMana())
            EventManager.AddHandler(new PlayerDeathProtectionHandler());
    }
}
