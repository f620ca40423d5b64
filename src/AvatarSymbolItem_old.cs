using UnityEngine;

/// <summary>
/// The old avatar symbol: each kill charges it by 10 (up to 100), and half its charges is its
/// conversion value. Its AvatarSymbolHandler runs while it is carried.
/// </summary>
public class AvatarSymbolItem_old : InventoryItem
{
    protected int charges;
    protected AvatarSymbolHandler handler;

    public AvatarSymbolItem_old ()
        : base(20, 1, TextManager.getTextManager().GetText("InvItemName_AvatarSymbol"), "textures/Bang", InventoryItemType.Physical)
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_AvatarSymbol");
        this.charges = 0;
        this.SetExplanation();
    }

    public int damageCharges {
        get { return this.charges; }
        set { this.charges = value; }
    }

    public void SetExplanation() {
        this.explanation = string.Format(TextManager.getTextManager().GetText("InvItemExplanation_AvatarSymbol"), this.charges);
    }

    public override void AddedToInventory(PlayerObject _player) {
        this.handler = new AvatarSymbolHandler(this);
        EventManager.AddHandler(this.handler);
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        EventManager.RemoveHandler(this.handler);
        this.handler = null;
        base.RemovedFromInventory(_player);
    }
}
