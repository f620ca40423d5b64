/*
 * A glyph the player casts on themselves for 5 mana. Using it pays at once through PayMana and
 * gives the owner OnceOffFirstStrikeEffect. CanUseNow refuses while the owner already has that
 * effect, and also when there is no owner.
 */
using UnityEngine;

/// <summary>
/// Cast on the player: the next attack strikes first, whatever the enemy's level.
/// </summary>
public class FirstStrikeGlyph : GlyphItem
{
    public FirstStrikeGlyph () 
        : base(0, 100, 5, null, TextManager.getTextManager().GetText("InvItemName_FirstStrikeGlyph"), "G_Getindare")
    {
        this.spendManaImmediately = false;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_FirstStrikeGlyph");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_FirstStrikeGlyph");
        this.longDescription = TextManager.getTextManager().GetText("InvItemLongDesc_FirstStrikeGlyph");
        this.spriteNumber = 1032;
        this.AddedEffects.AddEffect(typeof(OnceOffFirstStrikeEffect));

        this.useType = InventoryItemUseInfo.Player | InventoryItemUseInfo.Targeted;
    }

    public override bool CanUseNow()
    {
        bool b = base.CanUseNow();
        // Without an owner there are no effects to check and no one to pay, so the glyph is
        // refused before Owner is read.
        if (owner == null)
            return false;

        if (Owner.Effects.CheckEffect(typeof(OnceOffFirstStrikeEffect)))
            b = false;

        return b;
    }

    public override void UseItem () {
        // PayMana raises NotEnoughManaEvent and returns false when mana is short, so the effect is
        // added only once the cost has been paid.
        if (this.PayMana())
            owner.Effects.AddEffect(typeof(OnceOffFirstStrikeEffect));
    }
}
