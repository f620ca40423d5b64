using System;
using UnityEngine;

/// <summary>
/// Seal used on a revealed wall to turn it into gold.
/// </summary>
public class TransmutationSealItem : InventoryItem
{
    public TransmutationSealItem ()
        : base(5, 15, TextManager.getTextManager().GetText("InvItemName_TransmutationSeal"), "textures/Bang", InventoryItemType.Key | InventoryItemType.Dropped)
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_TransmutationSeal");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_TransmutationSeal");
        this.SetAllSpriteNumbers(9271);
        this.usable = true;

        this.useType = InventoryItemUseInfo.Wall | InventoryItemUseInfo.Targeted;
    }

    /// <summary>
    /// The revealed wall under the pointer crumbles and gold lies in its place; the seal is spent.
    /// </summary>
    public override void UseItem () {
        GridLevel grid = GameManager.gridManager.CurrentGrid;
        GridPos pos = new GridPos(GameManager.interfaceManager.MouseGridX, GameManager.interfaceManager.MouseGridY);
        if (grid.InBounds(pos) && grid.IsWall(pos.x, pos.y) && grid.IsRevealed(pos.x, pos.y)) {
            EventManager.AddEvent(new WallRemoveEvent(grid, pos));
            EventManager.AddEvent(new GoldSpawnEvent(grid, pos, 10));
            EventManager.AddEvent(new InventoryRemoveItemEvent(this.owner, this));
        }
    }
}
