using UnityEngine;

/// <summary>
/// Drinking health potions: each restores 10 health, up to the maximum. A poison cure takes the
/// player's poison away.
/// </summary>
public class HealthPotionHandler : GameEventHandler
{
	public HealthPotionHandler()
		: base(1)
	{
		typeList.Add(typeof(QuaffHealthPotionEvent));
		typeList.Add(typeof(PlayerPoisonCureEvent));
	}

	public virtual void ProcessGameEvent(QuaffHealthPotionEvent _event)
	{
		_event.player.Health = Mathf.Min(_event.player.Health + 10 * _event.count, _event.player.HealthMax);
	}

	public virtual void ProcessGameEvent(PlayerPoisonCureEvent _event)
	{
		_event.player.Effects.RemoveEffect(typeof(PoisonPlayerEffect));
	}
}
