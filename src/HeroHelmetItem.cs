using UnityEngine;

public class HeroHelmetItem : InventoryItem 
{
    public HeroHelmetItem () 
        : base(18, 50, TextManager.getTextManager().GetText("InvItemName_HeroHelmet"), "textures/Bang", InventoryItemType.Key | InventoryItemType.Dropped)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_HeroHelmet");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_HeroHelmet");
        this.SetAllSpriteNumbers(9229);
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.ManaMax++;
        _player.HealthMax += 5;
        _player.BaseDamage += 2;
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.ManaMax--;
        _player.HealthMax -= 5;
        _player.BaseDamage -= 2;

        GameManager.player.SetMiniHealthBar();                          // force mini health bar setting after health max change
        // Removal can leave mana above its new cap. For example, ManaMax 5 with Mana 5 becomes
        // ManaMax 4, and Mana is cut to 4. ManaMax on GameManager.player is also kept at 1 or
        // more.
        if (GameManager.player.ManaMax < 1)
            GameManager.player.ManaMax = 1;
        if (GameManager.player.Mana > GameManager.player.ManaMax)
            GameManager.player.Mana = GameManager.player.ManaMax;
        base.RemovedFromInventory(_player);
    }
}
