using UnityEngine;

public class PetrifyGlyph : GlyphItem
{
    public PetrifyGlyph () 
        : base(0, 100, 5, typeof(LoadPetrifyGlyphEvent), TextManager.getTextManager().GetText("InvItemName_PetrifyGlyph"), "G_Petrify")
    {
        this.spendManaImmediately = false;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_PetrifyGlyph");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_PetrifyGlyph");
        this.longDescription = TextManager.getTextManager().GetText("InvItemLongDesc_PetrifyGlyph");
        this.spriteNumber = 1031;
        this.AddedEffects.AddEffect(typeof(PetrifyExperienceEffect));

        this.useType = InventoryItemUseInfo.Enemy | InventoryItemUseInfo.Direction | InventoryItemUseInfo.NotBoss | InventoryItemUseInfo.Targeted;
    }

    public override void DoEnemyPrediction(PlayerObject _player, EnemyBase _enemy) {
        base.DoEnemyPrediction(_player, _enemy);

        // Bosses get no simulated cast, in line with the NotBoss bit, so hovering over a boss
        // produces no prediction from this override.
        if (!_enemy.IsBoss) {
            EventManager.AddSimulatedEvent(new SpendManaEvent(_player, _player.CalcManaCost(ManaCost), new PetrifyGlyphCastEvent(_player, this, _enemy), new NotEnoughManaEvent(_player, this)));
        }
    }
}
