using UnityEngine;

public class PoisonGlyph : GlyphItem
{
    public PoisonGlyph () 
        : base(0, 100, 5, typeof(LoadPoisonGlyphEvent), TextManager.getTextManager().GetText("InvItemName_PoisonGlyph"), "G_Poison")
    {
        this.spendManaImmediately = false;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_PoisonGlyph");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_PoisonGlyph");
        this.longDescription = TextManager.getTextManager().GetText("InvItemLongDesc_PoisonGlyph");
        this.spriteNumber = 1024;
        this.AddedEffects.AddEffect(typeof(PoisonStackEnemyEffect));

        this.useType = InventoryItemUseInfo.Enemy | InventoryItemUseInfo.Direction | InventoryItemUseInfo.Targeted;
    }

    public override string Explanation {
        get {
            // The format gets 10 per owner level, so level 4 shows 40. With no owner it shows 10,
            // the same as level 1.
            if (owner == null)
                return string.Format(this.explanation, 10);
            else
                return string.Format(this.explanation, owner.Level * 10);
        }
    }

    public override void DoEnemyPrediction(PlayerObject _player, EnemyBase _enemy) {
        base.DoEnemyPrediction(_player, _enemy);

        // Unlike PetrifyGlyph, this makes no boss check before queueing the simulated cast.
        EventManager.AddSimulatedEvent(new SpendManaEvent(_player, _player.CalcManaCost(ManaCost),  new PoisonGlyphCastEvent(_player, this, _enemy), new NotEnoughManaEvent(_player, this)));
    }
}
