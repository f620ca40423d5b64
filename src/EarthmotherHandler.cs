/*
 * Handles the six Earthmother boon events. Each handler first calls TakeBoon with its event and
 * then gives GameManager.player its own reward: a health potion, health regeneration, a
 * slow-strike effect, wall clearing, physical resistance or base damage. Conversion logs a piety
 * effect carrying the negated cost.
 */
using System;

/// <summary>
/// Added when the player worships Earthmother; applies that god's boons and piety.
/// </summary>
public class EarthmotherHandler : BaseGodHandler
{
	public EarthmotherHandler(GodBase _god)
		: base(_god)
	{
		typeList.Add(typeof(BoonPlantationEvent));
		typeList.Add(typeof(BoonGreenbloodEvent));
		typeList.Add(typeof(BoonEntangleEvent));
		typeList.Add(typeof(BoonClearanceEvent));
		typeList.Add(typeof(BoonVineFormEvent));
		typeList.Add(typeof(BoonEarthPowerEvent));
	}

	public virtual void ProcessGameEvent(BoonPlantationEvent _event)
	{
		TakeBoon(_event);
		GiveItem(new HealthPotionItem());
	}

	public virtual void ProcessGameEvent(BoonGreenbloodEvent _event)
	{
		TakeBoon(_event);
		GameManager.player.HealthRegen += 1;
	}

	public virtual void ProcessGameEvent(BoonEntangleEvent _event)
	{
		TakeBoon(_event);
		GameManager.player.Effects.AddEffect(typeof(SlowStrikeEffect));
	}

	public virtual void ProcessGameEvent(BoonClearanceEvent _event)
	{
		TakeBoon(_event);
		WipeWalls(5);
	}

	public virtual void ProcessGameEvent(BoonVineFormEvent _event)
	{
		TakeBoon(_event);
		PlayerObject player = GameManager.player;
		// The 20 merges through AddEffectInstance into any PhysicalResistEffect the player already
		// has, such as one from gauntlets.
		player.Effects.AddEffectInstance(typeof(PhysicalResistEffect), new PhysicalResistEffect(player.Effects, 20, player.MaxResistance));
	}

	public virtual void ProcessGameEvent(BoonEarthPowerEvent _event)
	{
		TakeBoon(_event);
		GameManager.player.BaseDamage += 3;
	}

	public override void ShowConversionMessage(int _pietyCost)
	{
		// The cost is negated, so a conversion costing 10 piety logs -10.
		LogPietyEffect(new ConversionPietyEffect(-_pietyCost, 52232));
	}
}
