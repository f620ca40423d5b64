/*
 * A lockerable physical item that adds a 25 percent ConversionBonusEffect when picked up, and
 * registers a ConversionBonusHandler each time it is picked up.
 */
using UnityEngine;

/// <summary>
/// Worn glove: 25% more from conversions.
/// </summary>
public class MidasGloveItem : InventoryItem
{
    public MidasGloveItem ()
        : base(20, 45, TextManager.getTextManager().GetText("InvItemName_MidasGlove"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_MidasGlove");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_MidasGlove");
        this.SetAllSpriteNumbers(9234);
        this.AddedEffects.AddEffect(typeof(ConversionBonusEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.Effects.AddEffectInstance(typeof(ConversionBonusEffect), new ConversionBonusEffect(_player.Effects, 25));
        // Each pickup adds a new ConversionBonusHandler to the event manager.
        EventManager.AddHandler(new ConversionBonusHandler());
        base.AddedToInventory(_player);
    }

    /// <summary>
    /// Takes off an instance built with the same 25 that was added. Only the effect is removed
    /// here; the handler stays registered.
    /// </summary>
    public override void RemovedFromInventory(PlayerObject _player) {
        _player.Effects.RemoveEffectInstance(typeof(ConversionBonusEffect), new ConversionBonusEffect(_player.Effects, 25));
        base.RemovedFromInventory(_player);
    }
}
