/*
 * A god handler that answers five boon events, and each one calls TakeBoon before it applies its
 * reward. Stone Soup gives a WallBlastGlyph. The other four boons call WipeWalls with 3, 10, 20 or
 * 15 and add resistance effects, passing player.MaxResistance, together with a stone skin effect,
 * 3 base damage or 5 maximum health. A conversion message logs a ConversionPietyEffect with the
 * piety cost negated.
 */
using System;

/// <summary>
/// Added when the player worships Binlor; applies that god's boons and piety.
/// </summary>
public class BinlorHandler : BaseGodHandler
{
	public BinlorHandler(GodBase _god)
		: base(_god)
	{
		typeList.Add(typeof(BoonStoneSoupEvent));
		typeList.Add(typeof(BoonStoneSkinEvent));
		typeList.Add(typeof(BoonStoneFormEvent));
		typeList.Add(typeof(BoonStoneFistEvent));
		typeList.Add(typeof(BoonStoneHeartEvent));
	}

	public virtual void ProcessGameEvent(BoonStoneSoupEvent _event)
	{
		TakeBoon(_event);
		GiveItem(new WallBlastGlyph());
	}

	public virtual void ProcessGameEvent(BoonStoneSkinEvent _event)
	{
		TakeBoon(_event);
		PlayerObject player = GameManager.player;
		WipeWalls(3);
		// Stone Skin adds StoneSkinEffect by type, alongside a MagicResistEffect instance of 3.
		player.Effects.AddEffect(typeof(StoneSkinEffect));
		player.Effects.AddEffectInstance(typeof(MagicResistEffect), new MagicResistEffect(player.Effects, 3, player.MaxResistance));
	}

	public virtual void ProcessGameEvent(BoonStoneFormEvent _event)
	{
		TakeBoon(_event);
		PlayerObject player = GameManager.player;
		WipeWalls(10);
		player.Effects.AddEffectInstance(typeof(PhysicalResistEffect), new PhysicalResistEffect(player.Effects, 10, player.MaxResistance));
		player.Effects.AddEffectInstance(typeof(MagicResistEffect), new MagicResistEffect(player.Effects, 5, player.MaxResistance));
	}

	public virtual void ProcessGameEvent(BoonStoneFistEvent _event)
	{
		TakeBoon(_event);
		PlayerObject player = GameManager.player;
		WipeWalls(20);
		// Stone Fist raises base damage by 3, and nothing in this handler lowers it again.
		player.BaseDamage += 3;
		player.Effects.AddEffectInstance(typeof(MagicResistEffect), new MagicResistEffect(player.Effects, 5, player.MaxResistance));
	}

	public virtual void ProcessGameEvent(BoonStoneHeartEvent _event)
	{
		TakeBoon(_event);
		PlayerObject player = GameManager.player;
		WipeWalls(15);
		player.HealthMax += 5;
		player.Effects.AddEffectInstance(typeof(MagicResistEffect), new MagicResistEffect(player.Effects, 3, player.MaxResistance));
	}

	public override void ShowConversionMessage(int _pietyCost)
	{
		// A piety cost of 50 is logged as a piety effect of -50.
		LogPietyEffect(new ConversionPietyEffect(-_pietyCost, 52230));
	}
}
