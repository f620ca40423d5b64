using System;
using UnityEngine;

/// <summary>
/// Wizard-Exe trade: blown to call the nearest enemy to the player.
/// </summary>
public class WhistleItem : InventoryItem
{
    public WhistleItem ()
        : base(0, 10, TextManager.getTextManager().GetText("InvItemName_Whistle"), "textures/Bang", InventoryItemType.Key | InventoryItemType.Dropped)
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_Whistle");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_Whistle");
        this.SetAllSpriteNumbers(9273);
        this.usable = true;

        this.useType = InventoryItemUseInfo.Player;
    }

    /// <summary>
    /// Used up at once; the enemy nearest to the player on its level blinks beside the player.
    /// </summary>
    public override void UseItem () {
        GridLevel grid = GameManager.gridManager.CurrentGrid;
        EnemyBase nearest = null;
        int nearestDistance = int.MaxValue;
        for (int i = 0; i < grid.xBlocks; i++) {
            for (int j = 0; j < grid.yBlocks; j++) {
                int distance = Math.Max(Math.Abs(i - owner.GridPosX), Math.Abs(j - owner.GridPosY));
                if (grid.IsEnemy(i, j) && distance < nearestDistance) {
                    nearest = grid.GetEnemy(i, j);
                    nearestDistance = distance;
                }
            }
        }
        EventManager.AddEvent(new InventoryRemoveItemEvent(owner, this));
        if (nearest != null)
            EventManager.AddEvent(new EnemyBlinkEvent(nearest, grid.GetRandomNearbyClearGridPos(new GridPos(owner.GridPosX, owner.GridPosY), true, RandomType.EnemyPlacement), true));
        base.UseItem();
    }
}
