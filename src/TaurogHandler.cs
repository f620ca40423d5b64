/*
 * A god handler that registers the boon events this god offers. For each one it calls TakeBoon and
 * then grants the reward. The reward is one of four Taurog items, an effect instance on the
 * player, a first-strike effect, or a new death-protection handler. ShowConversionMessage logs the
 * piety cost as a negative change.
 */
using System;

/// <summary>
/// Added when the player worships Taurog; applies that god's boons and piety.
/// </summary>
public class TaurogHandler : BaseGodHandler
{
	public TaurogHandler(GodBase _god)
		: base(_god)
	{
		// Each event type registered here has its own ProcessGameEvent overload below. Adding a
		// boon needs both the registration and the overload.
		typeList.Add(typeof(BoonTaurogBladeEvent));
		typeList.Add(typeof(BoonTaurogArmourEvent));
		typeList.Add(typeof(BoonTaurogShieldEvent));
		typeList.Add(typeof(BoonTaurogHelmetEvent));
		typeList.Add(typeof(BoonTaurogBootsEvent));
		typeList.Add(typeof(BoonRageEvent));
		typeList.Add(typeof(BoonPenetrationEvent));
		typeList.Add(typeof(BoonMageshieldEvent));
		typeList.Add(typeof(BoonCommandEvent));
		typeList.Add(typeof(BoonFuryEvent));
	}

	public virtual void ProcessGameEvent(BoonTaurogBladeEvent _event)
	{
		// Every boon overload calls TakeBoon before granting its reward.
		TakeBoon(_event);
		GiveItem(new TaurogBladeItem());
	}

	public virtual void ProcessGameEvent(BoonTaurogArmourEvent _event)
	{
		TakeBoon(_event);
		GiveItem(new TaurogArmourItem());
	}

	public virtual void ProcessGameEvent(BoonTaurogShieldEvent _event)
	{
		TakeBoon(_event);
		GiveItem(new TaurogShieldItem());
	}

	public virtual void ProcessGameEvent(BoonTaurogHelmetEvent _event)
	{
		TakeBoon(_event);
		GiveItem(new TaurogHelmetItem());
	}

	public virtual void ProcessGameEvent(BoonTaurogBootsEvent _event)
	{
		TakeBoon(_event);
		PlayerObject player = GameManager.player;
		// Unlike the four item boons, the boots boon gives no item and puts a dodge effect of 5
		// straight onto the player.
		player.Effects.AddEffectInstance(typeof(DodgeEffect), new DodgeEffect(player.Effects, 5));
	}

	public virtual void ProcessGameEvent(BoonRageEvent _event)
	{
		TakeBoon(_event);
		PlayerObject player = GameManager.player;
		PlayerBerserkEffect rage = new PlayerBerserkEffect(player.Effects);
		player.Effects.AddEffectInstance(typeof(PlayerBerserkEffect), rage);
		// The rage effect is registered, and its bonusDamage is also added to the player's
		// BonusDamagePercentage. Removing the effect later would not take this bonus back.
		player.BonusDamagePercentage += rage.bonusDamage;
	}

	public virtual void ProcessGameEvent(BoonPenetrationEvent _event)
	{
		TakeBoon(_event);
		PlayerObject player = GameManager.player;
		player.Effects.AddEffectInstance(typeof(PhysicalPierceEffect), new PhysicalPierceEffect(player.Effects, 25));
	}

	public virtual void ProcessGameEvent(BoonMageshieldEvent _event)
	{
		TakeBoon(_event);
		PlayerObject player = GameManager.player;
		player.Effects.AddEffectInstance(typeof(MagicResistEffect), new MagicResistEffect(player.Effects, 15, player.MaxResistance));
	}

	public virtual void ProcessGameEvent(BoonCommandEvent _event)
	{
		TakeBoon(_event);
		GameManager.player.Effects.AddEffect(typeof(FirstStrikeEffect));
	}

	public virtual void ProcessGameEvent(BoonFuryEvent _event)
	{
		TakeBoon(_event);
		// Fury adds no effect; it adds a handler to the event manager.
		EventManager.AddHandler(new PlayerDeathProtectionHandler());
	}

	public override void ShowConversionMessage(int _pietyCost)
	{
		// The cost is negated, so a cost of 40 is logged as -40.
		LogPietyEffect(new ConversionPietyEffect(-_pietyCost, 52238));
	}
}
