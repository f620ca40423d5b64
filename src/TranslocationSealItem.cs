using System;
using UnityEngine;

/// <summary>
/// Seal used on a shop to bring its item to the player.
/// </summary>
public class TranslocationSealItem : InventoryItem
{
    public TranslocationSealItem ()
        : base(5, 15, TextManager.getTextManager().GetText("InvItemName_TranslocationSeal"), "textures/Bang", InventoryItemType.Key | InventoryItemType.Dropped)
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_TranslocationSeal");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_TranslocationSeal");
        this.SetAllSpriteNumbers(9272);
        this.usable = true;

        this.useType = InventoryItemUseInfo.Targeted;
    }

    /// <summary>
    /// The revealed shop under the pointer sells its item to the player wherever he stands; the
    /// seal is spent when he has the gold.
    /// </summary>
    public override void UseItem () {
        GridLevel grid = GameManager.gridManager.CurrentGrid;
        GridPos pos = new GridPos(GameManager.interfaceManager.MouseGridX, GameManager.interfaceManager.MouseGridY);
        if (grid.InBounds(pos) && grid.IsRevealed(pos.x, pos.y)) {
            foreach (PickupBase pickup in grid.GetPickupList(pos.x, pos.y)) {
                ShopInteraction shop = pickup as ShopInteraction;
                if (shop != null && !shop.spent && this.owner.Gold >= shop.price) {
                    EventManager.AddEvent(new ShopPickupEvent(shop));
                    EventManager.AddEvent(new InventoryRemoveItemEvent(this.owner, this));
                }
            }
        }
    }
}
