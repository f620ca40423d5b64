/*
 * Casts paid for in health rather than mana, costing three health per owner level, and the cast
 * gives the Might buff. CanUseNow refuses when there is no owner, when the cost would leave health
 * at zero or below, or when Might is already on; UseItem checks none of this itself.
 */
using UnityEngine;

/// <summary>
/// Paid for in health instead of mana: 3 health per player level. Casting gives the Might buff.
/// </summary>
public class BloodPowerGlyph : GlyphItem
{
    public BloodPowerGlyph () 
        : base(0, 100, 0, null, TextManager.getTextManager().GetText("InvItemName_BloodPowerGlyph"), "G_Bludtupowa")
    {
        this.spendManaImmediately = false;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_BloodPowerGlyph");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_BloodPowerGlyph");
        this.longDescription = TextManager.getTextManager().GetText("InvItemLongDesc_BloodPowerGlyph");
        this.spriteNumber = 1033;
        this.AddedEffects.AddEffect(typeof(MightEffect));

        this.useType = InventoryItemUseInfo.Player | InventoryItemUseInfo.Targeted;
    }

    /// <summary>
    /// The health cost as text for display, e.g. "12" at level 4.
    /// </summary>
    public string CalcHealthCost (PlayerObject _player) {
        return (HealthCost(_player)).ToString();
    }

    protected int HealthCost (PlayerObject _player) {
        return 3 * _player.Level;
    }

    public override bool CanUseNow()
    {
        bool b = base.CanUseNow();
        // Placed before the Owner reads below so that they never run without an owner.
        if (owner == null)
            return false;

        // The cast may not kill, and Might does not stack.
        if (Owner.Health <= HealthCost(Owner) || Owner.Effects.CheckEffect(typeof(MightEffect)))
            b = false;

        return b;
    }

    public override void UseItem () {
        // At level 5 with 20 health, this leaves 5.
        owner.Health -= HealthCost(owner);
        owner.Effects.AddEffect(typeof(MightEffect));
    }
}
