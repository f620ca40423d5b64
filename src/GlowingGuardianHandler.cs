/*
 * Handles each of this god's eight boon events. Every handler first calls TakeBoon and then
 * changes GameManager.player. Three of them also hand over a PrayerBeadItem. Humility trades one
 * level for 5 maximum health, and DeathProtection installs a separate event handler instead of an
 * effect.
 */
using System;

/// <summary>
/// Added when the player worships Glowing Guardian; applies that god's boons and piety.
/// </summary>
public class GlowingGuardianHandler : BaseGodHandler
{
	public GlowingGuardianHandler(GodBase _god)
		: base(_god)
	{
		typeList.Add(typeof(BoonAbsolutionEvent));
		typeList.Add(typeof(BoonCleansingEvent));
		typeList.Add(typeof(BoonProtectionEvent));
		typeList.Add(typeof(BoonHumilityEvent));
		typeList.Add(typeof(BoonEnlightenEvent));
		typeList.Add(typeof(BoonFullRegenEvent));
		typeList.Add(typeof(BoonDeathProtectionEvent));
		typeList.Add(typeof(BoonSanctifyEvent));
	}

	public virtual void ProcessGameEvent(BoonAbsolutionEvent _event)
	{
		TakeBoon(_event);
		GiveItem(new PrayerBeadItem());
		GameManager.player.Effects.RemoveEffect(typeof(CursedEffect));
	}

	public virtual void ProcessGameEvent(BoonCleansingEvent _event)
	{
		TakeBoon(_event);
		GiveItem(new PrayerBeadItem());
		GameManager.player.Effects.RemoveEffect(typeof(PoisonPlayerEffect));
	}

	public virtual void ProcessGameEvent(BoonProtectionEvent _event)
	{
		TakeBoon(_event);
		GiveItem(new PrayerBeadItem());
		GameManager.player.Effects.AddEffect(typeof(GodProtectionEffect));
	}

	public virtual void ProcessGameEvent(BoonHumilityEvent _event)
	{
		TakeBoon(_event);
		PlayerObject player = GameManager.player;
		// One level down and 5 more maximum health: for example, level 6 with 40 maximum health
		// becomes level 5 with 45. The event is queued after both changes, so its handlers see the
		// new values.
		player.Level -= 1;
		player.HealthMax += 5;
		EventManager.AddEvent(new ChangeLevelNumberEvent());
	}

	public virtual void ProcessGameEvent(BoonEnlightenEvent _event)
	{
		TakeBoon(_event);
		GameManager.player.Effects.AddEffect(typeof(LearningEffect));
	}

	public virtual void ProcessGameEvent(BoonFullRegenEvent _event)
	{
		TakeBoon(_event);
		PlayerObject player = GameManager.player;
		// Both pools are refilled to their current maximums: for example, 12/40 health becomes
		// 40/40.
		player.Health = player.HealthMax;
		player.Mana = player.ManaMax;
	}

	public virtual void ProcessGameEvent(BoonDeathProtectionEvent _event)
	{
		TakeBoon(_event);
		// The protection lives in its own handler added to the event manager, not in a player
		// effect.
		EventManager.AddHandler(new PlayerDeathProtectionHandler());
	}

	public virtual void ProcessGameEvent(BoonSanctifyEvent _event)
	{
		TakeBoon(_event);
		GameManager.player.Effects.AddEffect(typeof(BlessStrikeEffect));
	}

	public override void ShowConversionMessage(int _pietyCost)
	{
		// The cost is negated, so a piety cost of 30 is logged as a change of -30.
		LogPietyEffect(new ConversionPietyEffect(-_pietyCost, 52233));
	}
}
