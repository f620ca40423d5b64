using UnityEngine;

public class KnockBackGlyph : GlyphItem
{
    public KnockBackGlyph () 
        : base(0, 100, 4, typeof(LoadKnockBackGlyphEvent), TextManager.getTextManager().GetText("InvItemName_KnockBackGlyph"), "G_TeleMonster")
    {
        this.spendManaImmediately = false;

        this.description = TextManager.getTextManager().GetText("InvItemDescription_KnockBackGlyph");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_KnockBackGlyph");
        this.longDescription = TextManager.getTextManager().GetText("InvItemLongDesc_KnockBackGlyph");
        this.spriteNumber = 1029;

        this.useType = InventoryItemUseInfo.Enemy | InventoryItemUseInfo.Direction | InventoryItemUseInfo.Targeted;
    }

    public override void DoEnemyPrediction(PlayerObject _player, EnemyBase _enemy) {
        base.DoEnemyPrediction(_player, _enemy);

        // The same AttackInfoObject is passed to both the simulated cast event and the UI event.
        AttackInfoObject attackInfo = new AttackInfoObject(_player, _enemy);
        EventManager.AddSimulatedEvent(new SpendManaEvent(_player, _player.CalcManaCost(ManaCost), 
            new KnockBackGlyphCastEvent(_player, this, _enemy, attackInfo), new NotEnoughManaEvent(_player, this)));

        // Unlike the mana spend, this UI event is queued with AddEvent rather than
        // AddSimulatedEvent.
        EventManager.AddEvent(new UIProcessAttackInfoEvent(attackInfo, _enemy));
    }
}
