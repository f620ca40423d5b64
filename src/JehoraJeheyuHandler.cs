/*
 * Handles Jehora Jeheyu's boon and punishment events. Each boon handler first calls TakeBoon and
 * then changes the player: it raises max health, mana or damage, adds an effect or a handler, or
 * grants gold. The two potion boons use up one potion charge, or remove the potion when only one
 * charge is left. The three punishment handlers corrode the player, deal half the current health
 * as non-lethal damage, or lower base damage by 1.
 */
using System;

/// <summary>
/// Added when the player worships Jehora Jeheyu; applies that god's boons and piety.
/// </summary>
public class JehoraJeheyuHandler : BaseGodHandler
{
	/// <summary>
	/// Registers twelve event types, and each one has a ProcessGameEvent overload below.
	/// </summary>
	public JehoraJeheyuHandler(GodBase _god)
		: base(_god)
	{
		typeList.Add(typeof(BoonBolsteringEvent));
		typeList.Add(typeof(BoonChaosEvent));
		typeList.Add(typeof(BoonHealthBoostEvent));
		typeList.Add(typeof(BoonLastChanceEvent));
		typeList.Add(typeof(BoonMadnessEvent));
		typeList.Add(typeof(BoonManaBoostEvent));
		typeList.Add(typeof(BoonPetitionEvent));
		typeList.Add(typeof(BoonPolymorphEvent));
		typeList.Add(typeof(BoonRetaliationEvent));
		typeList.Add(typeof(JehoraCorrodeEvent));
		typeList.Add(typeof(JehoraHealthEvent));
		typeList.Add(typeof(JehoraWeakenEvent));
	}

	public virtual void ProcessGameEvent(BoonBolsteringEvent _event)
	{
		TakeBoon(_event);
		GameManager.player.HealthMax += 5;
	}

	public virtual void ProcessGameEvent(BoonChaosEvent _event)
	{
		TakeBoon(_event);
		PlayerObject player = GameManager.player;
		player.Effects.AddEffectInstance(typeof(MagicResistEffect), new MagicResistEffect(player.Effects, 10, player.MaxResistance));
	}

	public virtual void ProcessGameEvent(BoonHealthBoostEvent _event)
	{
		TakeBoon(_event);
		PlayerObject player = GameManager.player;
		InventoryItem potion = player.Inventory.GetItemByType(typeof(HealthPotionItem));
		// A potion with 3 charges drops to 2. With 1 charge, the potion is removed instead of
		// being left at 0.
		if (potion.Charges > 1)
		{
			potion.Charges--;
		}
		else
		{
			// The removal is queued as an InventoryRemoveItemEvent, which is stored by default,
			// rather than removed directly.
			EventManager.AddEvent(new InventoryRemoveItemEvent(player, potion));
		}
		player.HealthMax += 5;
	}

	public virtual void ProcessGameEvent(BoonLastChanceEvent _event)
	{
		TakeBoon(_event);
		// The boon adds a whole new handler, not an effect.
		EventManager.AddHandler(new PlayerDeathProtectionHandler());
	}

	public virtual void ProcessGameEvent(BoonMadnessEvent _event)
	{
		TakeBoon(_event);
		GameManager.player.BaseDamage += 2;
		// This boon pairs the damage gain with a CursedEffect.
		GameManager.player.Effects.AddEffect(typeof(CursedEffect));
	}

	public virtual void ProcessGameEvent(BoonManaBoostEvent _event)
	{
		TakeBoon(_event);
		PlayerObject player = GameManager.player;
		InventoryItem potion = player.Inventory.GetItemByType(typeof(ManaPotionItem));
		if (potion.Charges > 1)
		{
			potion.Charges--;
		}
		else
		{
			EventManager.AddEvent(new InventoryRemoveItemEvent(player, potion));
		}
		player.ManaMax += 2;
	}

	public virtual void ProcessGameEvent(BoonPetitionEvent _event)
	{
		TakeBoon(_event);
		EventManager.AddEvent(new EarnGoldEvent(GameManager.player, 20));
	}

	public virtual void ProcessGameEvent(BoonPolymorphEvent _event)
	{
		TakeBoon(_event);
		GameManager.player.Effects.AddEffect(typeof(ReflexEffect));
	}

	public virtual void ProcessGameEvent(BoonRetaliationEvent _event)
	{
		TakeBoon(_event);
		GameManager.player.Effects.AddEffect(typeof(DamageReductionEffect));
	}

	/// <summary>
	/// Jehora's punishments: corrosion, lost health or lost damage.
	/// </summary>
	public virtual void ProcessGameEvent(JehoraCorrodeEvent _event)
	{
		EventManager.AddEvent(new PlayerCorrosionEvent(GameManager.player, null));
	}

	public virtual void ProcessGameEvent(JehoraHealthEvent _event)
	{
		// Integer halving: a player at 7 health takes 3 damage, and at 1 health takes 0.
		GameManager.player.TakeNonLethalDamage(GameManager.player.Health / 2);
	}

	public virtual void ProcessGameEvent(JehoraWeakenEvent _event)
	{
		GameManager.player.BaseDamage -= 1;
	}

	public override void ShowConversionMessage(int _pietyCost)
	{
		// Logs the piety cost as a negative change: a cost of 30 is logged as -30.
		LogPietyEffect(new ConversionPietyEffect(-_pietyCost, 52234));
	}
}
