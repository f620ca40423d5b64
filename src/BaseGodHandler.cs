using System;
using UnityEngine;

// Handles logic for seeing certain events and then messing with the unit's behavior

public class BaseGodHandler : GameEventHandler {

    protected GodBase god;

    /// <summary>
    /// Priority 99 puts god handlers after lower-priority handlers in the sort order.
    /// </summary>
    public BaseGodHandler(GodBase _god)
        : base(99)
    {
        god = _god;
        typeList.Add(typeof(ConvertGodMessageEvent));
    }

    public Type GodType
    {
        get { return god.GetType(); }
    }

    public virtual void ShowConversionMessage(int _pietyCost)
    {
    }

	public virtual void ProcessGameEvent(ConvertGodMessageEvent _event)
	{
		ShowConversionMessage(_event.pietyCost);
	}

	/// <summary>
	/// A piety loss is left out of the god's message list while the player has GodProtectionEffect,
	/// but the piety event is still raised; boon costs are always shown.
	/// </summary>
	protected virtual void LogPietyEffect(PietyEffectBase _effect)
	{
		// dont show effects if the player already has a protection
		if (_effect.PietyNum < 0 && GameManager.player.Effects.CheckEffect(typeof(GodProtectionEffect)) && !_effect.IsBoonCost)
		{
			
		}
		else
		{
			god.AddPietyMessage(_effect);
		}
		if (_effect.IsBoonCost)
		{	// hack 
			// also hacky, but these costs are weird since they dont generate real loss messages either
			// they also dont respect immunities, but it is near impossible to circumvent that check
			EventManager.AddEvent(new PlayerPietyEvent(GameManager.player, _effect.PietyNum, true));
		}
		else
		{
        	EventManager.AddEvent(new PlayerPietyEvent(GameManager.player, _effect.PietyNum));
		}
	}
}
