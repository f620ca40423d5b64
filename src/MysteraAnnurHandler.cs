using System;

/// <summary>
/// Added when the player worships Mystera Annur; applies that god's boons and piety.
/// </summary>
public class MysteraAnnurHandler : BaseGodHandler
{
	public MysteraAnnurHandler(GodBase _god)
		: base(_god)
	{
		typeList.Add(typeof(BoonFaithEvent));
		typeList.Add(typeof(BoonFlamesEvent));
		typeList.Add(typeof(BoonGlyphMagnetEvent));
		typeList.Add(typeof(BoonMagicEvent));
		typeList.Add(typeof(BoonManaLeakEvent));
		typeList.Add(typeof(BoonRefreshmentEvent));
		typeList.Add(typeof(BoonWeakeningEvent));
	}

	public virtual void ProcessGameEvent(BoonFaithEvent _event)
	{
		TakeBoon(_event);
		PlayerObject player = GameManager.player;
		player.Effects.AddEffectInstance(typeof(MagicResistEffect), new MagicResistEffect(player.Effects, 10, player.MaxResistance));
	}

	public virtual void ProcessGameEvent(BoonFlamesEvent _event)
	{
		TakeBoon(_event);
		GameManager.player.Effects.AddEffect(typeof(HeavyFireballEffect));
	}

	public virtual void ProcessGameEvent(BoonGlyphMagnetEvent _event)
	{
		TakeBoon(_event);
		PlayerObject player = GameManager.player;
		player.Effects.AddEffectInstance(typeof(ConversionBonusEffect), new ConversionBonusEffect(player.Effects, 10));
	}

	public virtual void ProcessGameEvent(BoonMagicEvent _event)
	{
		TakeBoon(_event);
		GameManager.player.Effects.AddEffect(typeof(MagicDamageEffect));
	}

	public virtual void ProcessGameEvent(BoonManaLeakEvent _event)
	{
		TakeBoon(_event);
		GameManager.player.ManaRegen += 1;
	}

	public virtual void ProcessGameEvent(BoonRefreshmentEvent _event)
	{
		TakeBoon(_event);
		PlayerObject player = GameManager.player;
		player.Mana = player.ManaMax;
	}

	public virtual void ProcessGameEvent(BoonWeakeningEvent _event)
	{
		TakeBoon(_event);
		GameManager.player.Effects.AddEffect(typeof(SpellPierceEffect));
	}

	public override void ShowConversionMessage(int _pietyCost)
	{
		LogPietyEffect(new ConversionPietyEffect(-_pietyCost, 52235));
	}
}
