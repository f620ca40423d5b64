using UnityEngine;

public class SwapGlyph : GlyphItem
{
    public SwapGlyph () 
        : base(0, 100, 8, typeof(LoadSwapGlyphEvent), TextManager.getTextManager().GetText("InvItemName_SwapGlyph"), "G_TeleSelf")
    {
        this.spendManaImmediately = false;

        this.description = TextManager.getTextManager().GetText("InvItemDescription_SwapGlyph");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_SwapGlyph");
        this.longDescription = TextManager.getTextManager().GetText("InvItemLongDesc_SwapGlyph");
        this.spriteNumber = 1036;

        // Targeted plus Enemy makes CanBeUsedOnEnemies true, and Targeted also allows
        // drag-casting.
        this.useType = InventoryItemUseInfo.Enemy | InventoryItemUseInfo.Direction | InventoryItemUseInfo.Teleport | InventoryItemUseInfo.Targeted;

    }

    public override void DoEnemyPrediction(PlayerObject _player, EnemyBase _enemy) {
        base.DoEnemyPrediction(_player, _enemy);

        // The cost goes through _player.CalcManaCost, so the preview uses whatever the player
        // derives from ManaCost.
        EventManager.AddSimulatedEvent(new SpendManaEvent(_player, _player.CalcManaCost(ManaCost), new SwapGlyphCastEvent(_player, this, _enemy), new NotEnoughManaEvent(_player, this)));
    }
}
