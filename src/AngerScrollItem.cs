/*
 * A single-use item: when used, it gives every enemy on the current grid three CorrodedEffect
 * applications, then queues its own removal from the owner's inventory.
 */
using UnityEngine;

public class AngerScrollItem : InventoryItem 
{
    public AngerScrollItem () 
        : base(1, 10, TextManager.getTextManager().GetText("InvItemName_AngerScroll"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_AngerScroll");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_AngerScroll");
        this.SetAllSpriteNumbers(25606);
        this.usable = true;
        this.useType = (InventoryItemUseInfo.Player);

    }

    public override void UseItem () {
        GridLevel level = GameManager.gridManager.CurrentGrid;
        // Every cell of the grid is scanned, xBlocks by yBlocks, so an enemy anywhere on the level
        // gets the three applications.
        for (int i = 0; i < level.xBlocks; i++) {
            for (int j = 0; j < level.yBlocks; j++) {
                EnemyBase enemy = level.GetEnemy(i, j);
                if (enemy != null) {
                    enemy.Effects.AddEffect(typeof(CorrodedEffect));
                    enemy.Effects.AddEffect(typeof(CorrodedEffect));
                    enemy.Effects.AddEffect(typeof(CorrodedEffect));
                }
            }
        }

        // Removal is queued through the event manager, not done directly, and the base UseItem
        // adds no behaviour of its own.
        EventManager.AddEvent(new InventoryRemoveItemEvent(owner, this));
        base.UseItem();
    }
}
