using UnityEngine;

public class HealGlyph : GlyphItem
{
    public HealGlyph () 
        : base(0, 100, 5, typeof(LoadHealGlyphEvent), TextManager.getTextManager().GetText("InvItemName_HealGlyph"), "G_Heal")
    {
        this.spendManaImmediately = false;
        this.spriteNumber = 1028;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_HealGlyph");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_HealGlyph");
        this.longDescription = TextManager.getTextManager().GetText("InvItemLongDesc_HealGlyph");
        this.RemovedEffects.AddEffect(typeof(PoisonPlayerEffect));

        this.useType = InventoryItemUseInfo.Player | InventoryItemUseInfo.Targeted;
    }

    public override string Explanation {
        get {
            if (this.owner != null) {
                // The multiplier comes from the class of GameManager.player, not of owner: a level
                // 3 ClassPaladin shows 15, any other class at level 3 shows 12, and an unowned
                // glyph shows 4.
                if(GameManager.player.Class.GetType() == typeof(ClassPaladin))
                    return string.Format(this.explanation, this.owner.Level * 5);
                else
                    return string.Format(this.explanation, this.owner.Level * 4);
            }
            else {
                return string.Format(this.explanation, 4);
            }
        }
    }

    public override void MouseOverItem () {
        base.MouseOverItem();

        if(CanUseNow())
            EventManager.AddSimulatedEvent(new LoadHealGlyphEvent(owner, this));
    }

    public override bool CanUseNow()
    {
        bool b = base.CanUseNow();
        if (owner == null)
            return false;

        // Full health alone blocks use, but an owner at full health who is poisoned can still use
        // it.
        if (Owner.Health >= Owner.HealthMax && !Owner.Effects.CheckEffect(typeof(PoisonPlayerEffect)))
            b = false;

        return b;
    }
}
