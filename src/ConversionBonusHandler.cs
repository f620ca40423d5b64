/*
 * Adds a percentage bonus to an item conversion, reading the percent from the player's
 * ConversionBonusEffect and adding it to the event's conversionAmount. The real path applies the
 * bonus once, then unregisters the handler and strips the effect. The simulated path uses the same
 * arithmetic but leaves both in place, so previews can run any number of times before the real
 * conversion.
 */
using System;

public class ConversionBonusHandler : GameEventHandler
{
    public int bonusPercent;

    public ConversionBonusHandler()
    {
        bonusPercent = 0;

        priority = 5;
        typeList.Add(typeof(PlayerConvertItemEvent));

        simulatedTypeList.Add(typeof(PlayerConvertItemEvent));
    }

    public void ProcessGameEvent(PlayerConvertItemEvent _event)
    {
        // Reset first so that a missing effect cannot carry over the previous call's percent.
        bonusPercent = 0;

        ConversionBonusEffect foo = (ConversionBonusEffect)_event.player.Effects.GetEffectInstance(typeof(ConversionBonusEffect));
        if (foo != null)
        {
            bonusPercent = foo.bonusPercent;
        }

        // This is the floor of value times percent: ConversionValue 7 at 25 percent gives
        // floor(1.75) = 1. With no effect, bonusPercent stays 0 and nothing is added.
        int bar = (int)Math.Floor(_event.item.ConversionValue * (bonusPercent / 100f));
        _event.conversionAmount += bar;

        RemoveHandler();
    }

    public void ProcessSimulatedGameEvent(PlayerConvertItemEvent _event)
    {
        bonusPercent = 0;

        ConversionBonusEffect foo = (ConversionBonusEffect)_event.player.Effects.GetEffectInstance(typeof(ConversionBonusEffect));
        if (foo != null)
        {
            bonusPercent = foo.bonusPercent;
        }

        int bar = (int)Math.Floor(_event.item.ConversionValue * (bonusPercent / 100f));
        _event.conversionAmount += bar;
    }

    protected void RemoveHandler()
    {
        EventManager.RemoveHandler(this);

        PlayerObject.GetPlayer().Effects.RemoveEffect(typeof(ConversionBonusEffect));
    }
}
