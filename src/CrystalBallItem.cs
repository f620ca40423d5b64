/*
 * A lockerable physical item that raises maximum mana by 1 and adds a MysticBalanceEffect while it
 * is carried. Pickup applies both changes before the base hook runs. Loss undoes both and then
 * clamps current mana to the lowered maximum.
 */
using UnityEngine;

/// <summary>
/// Carried ball: +1 max mana and mystic balance.
/// </summary>
public class CrystalBallItem : InventoryItem
{
    public CrystalBallItem ()
        : base(20, 45, TextManager.getTextManager().GetText("InvItemName_CrystalBall"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_CrystalBall");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_CrystalBall");
        this.SetAllSpriteNumbers(9241);
        this.AddedEffects.AddEffect(typeof(MysticBalanceEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.ManaMax += 1;
        _player.Effects.AddEffectInstance(typeof(MysticBalanceEffect), new MysticBalanceEffect(_player.Effects));
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.ManaMax -= 1;
        _player.Effects.RemoveEffectInstance(typeof(MysticBalanceEffect), new MysticBalanceEffect(_player.Effects));
        // Without this clamp, a player at full mana would keep one point over the new maximum; for
        // example, 5 mana of 5 becomes 5 of 4, which is cut back to 4.
        if (_player.Mana > _player.ManaMax)
            _player.Mana = _player.ManaMax;
        base.RemovedFromInventory(_player);
    }
}
