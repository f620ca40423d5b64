/*
 * Handles the Pactmaker's boons. The plain boons call TakeBoon and apply their gain at once: 10
 * piety, 5 experience, 5 maximum health or 2 maximum mana. A pact boon calls TakeBoon, stores the
 * matching Trigger event type in pact and raises a PactAcceptEvent, whose handling marks every one
 * of the god's boons used and refreshes the tab panels. On the next LevelUpEvent the stored type
 * is created, raised and cleared. Its Trigger handler then grants potions, maximum health or mana,
 * an effect, piety or base damage.
 */
using System;

/// <summary>
/// Added when the player worships Pactmaker; applies that god's boons and piety.
/// </summary>
public class PactmakerHandler : BaseGodHandler
{
	/// <summary>
	/// The trigger of the pact taken; it pays at the next level-up.
	/// </summary>
	protected Type pact;

	public PactmakerHandler(GodBase _god)
		: base(_god)
	{
		typeList.Add(typeof(BoonAlchemistPactEvent));
		typeList.Add(typeof(BoonBodyPactEvent));
		typeList.Add(typeof(BoonMindPactEvent));
		typeList.Add(typeof(BoonScholarPactEvent));
		typeList.Add(typeof(BoonSpiritPactEvent));
		typeList.Add(typeof(BoonWarriorPactEvent));
		typeList.Add(typeof(BoonConsensusEvent));
		typeList.Add(typeof(BoonExperienceEvent));
		typeList.Add(typeof(BoonHealthEvent));
		typeList.Add(typeof(BoonManaEvent));
		typeList.Add(typeof(PactAcceptEvent));
		// The handler listens for level-ups only so that a stored pact can pay out.
		typeList.Add(typeof(LevelUpEvent));
		typeList.Add(typeof(TriggerAlchemistPactEvent));
		typeList.Add(typeof(TriggerBodyPactEvent));
		typeList.Add(typeof(TriggerMindPactEvent));
		typeList.Add(typeof(TriggerScholarPactEvent));
		typeList.Add(typeof(TriggerSpiritPactEvent));
		typeList.Add(typeof(TriggerWarriorPactEvent));
	}

	public virtual void ProcessGameEvent(BoonAlchemistPactEvent _event)
	{
		AcceptPact(_event, typeof(TriggerAlchemistPactEvent));
	}

	public virtual void ProcessGameEvent(BoonBodyPactEvent _event)
	{
		AcceptPact(_event, typeof(TriggerBodyPactEvent));
	}

	public virtual void ProcessGameEvent(BoonMindPactEvent _event)
	{
		AcceptPact(_event, typeof(TriggerMindPactEvent));
	}

	public virtual void ProcessGameEvent(BoonScholarPactEvent _event)
	{
		AcceptPact(_event, typeof(TriggerScholarPactEvent));
	}

	public virtual void ProcessGameEvent(BoonSpiritPactEvent _event)
	{
		AcceptPact(_event, typeof(TriggerSpiritPactEvent));
	}

	public virtual void ProcessGameEvent(BoonWarriorPactEvent _event)
	{
		AcceptPact(_event, typeof(TriggerWarriorPactEvent));
	}

	/// <summary>
	/// A pact boon is taken and its pact, the trigger event, waits to be accepted.
	/// </summary>
	private void AcceptPact(GodBoonEvent _event, Type _pact)
	{
		TakeBoon(_event);
		// A later pact boon taken before the next level-up replaces the stored type, so only the
		// last one pays.
		pact = _pact;
		EventManager.AddEvent(new PactAcceptEvent(_event.god));
	}

	public virtual void ProcessGameEvent(BoonConsensusEvent _event)
	{
		TakeBoon(_event);
		EventManager.AddEvent(new PlayerPietyEvent(GameManager.player, 10));
	}

	public virtual void ProcessGameEvent(BoonExperienceEvent _event)
	{
		TakeBoon(_event);
		EventManager.AddEvent(new ExperienceEvent(GameManager.player, null, 5));
	}

	public virtual void ProcessGameEvent(BoonHealthEvent _event)
	{
		TakeBoon(_event);
		GameManager.player.HealthMax += 5;
	}

	public virtual void ProcessGameEvent(BoonManaEvent _event)
	{
		TakeBoon(_event);
		GameManager.player.ManaMax += 2;
	}

	/// <summary>
	/// One pact at a time: the others close once a pact is accepted.
	/// </summary>
	public virtual void ProcessGameEvent(PactAcceptEvent _event)
	{
		// Marking every boon used closes the plain boons as well as the other pacts.
		_event.god.SetAllBoonsUsed();
		EventManager.AddEvent(new UIRefreshTabPanelsEvent());
	}

	public virtual void ProcessGameEvent(LevelUpEvent _event)
	{
		if (pact != null)
		{
			// Activator.CreateInstance needs a public parameterless constructor on each Trigger
			// event type. No Trigger event carries the player, so its handler reads
			// GameManager.player.
			EventManager.AddEvent((GameEvent)Activator.CreateInstance(pact));
			// Once cleared, later level-ups raise nothing until another pact boon is taken.
			pact = null;
		}
	}

	public virtual void ProcessGameEvent(TriggerAlchemistPactEvent _event)
	{
		GiveItem(new HealthPotionItem());
		GiveItem(new ManaPotionItem());
	}

	public virtual void ProcessGameEvent(TriggerBodyPactEvent _event)
	{
		GameManager.player.HealthMax += 10;
	}

	public virtual void ProcessGameEvent(TriggerMindPactEvent _event)
	{
		GameManager.player.ManaMax += 4;
	}

	public virtual void ProcessGameEvent(TriggerScholarPactEvent _event)
	{
		GameManager.player.Effects.AddEffect(typeof(LearningEffect));
	}

	public virtual void ProcessGameEvent(TriggerSpiritPactEvent _event)
	{
		EventManager.AddEvent(new PlayerPietyEvent(GameManager.player, 25));
	}

	public virtual void ProcessGameEvent(TriggerWarriorPactEvent _event)
	{
		GameManager.player.BaseDamage += 4;
	}

	public override void ShowConversionMessage(int _pietyCost)
	{
		// The cost is negated, so a cost of 20 logs a piety change of -20.
		LogPietyEffect(new ConversionPietyEffect(-_pietyCost, 52236));
	}
}
