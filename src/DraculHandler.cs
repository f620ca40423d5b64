/*
 * Registers for five boon events from the god it was made with. Each handler first calls TakeBoon
 * with its event, then changes the player's stats or effects, several pairing a gain with a cost.
 * Conversion logs its piety cost as a negative piety effect.
 */
using System;

/// <summary>
/// Added when the player worships Dracul; applies that god's boons and piety.
/// </summary>
public class DraculHandler : BaseGodHandler
{
	public DraculHandler(GodBase _god)
		: base(_god)
	{
		typeList.Add(typeof(BoonBloodCurseEvent));
		typeList.Add(typeof(BoonBloodTitheEvent));
		typeList.Add(typeof(BoonBloodHungerEvent));
		typeList.Add(typeof(BoonBloodShieldEvent));
		typeList.Add(typeof(BoonBloodSwellEvent));
	}

	public virtual void ProcessGameEvent(BoonBloodCurseEvent _event)
	{
		TakeBoon(_event);
		GameManager.player.Effects.AddEffect(typeof(CurseStrikeEffect));
	}

	public virtual void ProcessGameEvent(BoonBloodTitheEvent _event)
	{
		TakeBoon(_event);
		PlayerObject player = GameManager.player;
		player.HealthMax -= 5;
		// Clamps health after max health drops by 5: at 20 of 20, max becomes 15 and health
		// becomes 15.
		player.Health = Math.Min(player.Health, player.HealthMax);
		player.Effects.AddEffectInstance(typeof(SanguineEffect), new SanguineEffect(player.Effects, 0.05f));
		player.BaseDamage += 1;
	}

	public virtual void ProcessGameEvent(BoonBloodHungerEvent _event)
	{
		TakeBoon(_event);
		PlayerObject player = GameManager.player;
		player.Effects.AddEffectInstance(typeof(PlayerLifeStealEffect), new PlayerLifeStealEffect(player.Effects, 1));
		player.MaxResistance -= 10;
		player.BaseDamage += 1;
	}

	public virtual void ProcessGameEvent(BoonBloodShieldEvent _event)
	{
		TakeBoon(_event);
		PlayerObject player = GameManager.player;
		// Each resist effect is handed the MaxResistance current when the boon is taken.
		player.Effects.AddEffectInstance(typeof(PhysicalResistEffect), new PhysicalResistEffect(player.Effects, 15, player.MaxResistance));
		player.Effects.AddEffectInstance(typeof(MagicResistEffect), new MagicResistEffect(player.Effects, 15, player.MaxResistance));
	}

	public virtual void ProcessGameEvent(BoonBloodSwellEvent _event)
	{
		TakeBoon(_event);
		PlayerObject player = GameManager.player;
		player.Health = player.HealthMax;
		player.Effects.AddEffect(typeof(CursedEffect));
	}

	public override void ShowConversionMessage(int _pietyCost)
	{
		// The cost is negated, so a cost of 30 is logged as -30.
		LogPietyEffect(new ConversionPietyEffect(-_pietyCost, 52231));
	}
}
