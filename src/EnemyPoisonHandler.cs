using UnityEngine;

// Handles logic for seeing certain events and then messing with the unit's behavior

public class EnemyPoisonHandler : EnemyRegenHandler {

	protected GameEventHandler oldRegenHandler;
	private EnemyBase enemy;
	
	/// <summary>
	/// Poison replaces the enemy's regen handler and keeps the one it displaced so curing can put
	/// it back.
	/// </summary>
	public EnemyPoisonHandler(EnemyBase _enemy, GameEventHandler _oldRegenHandler) : base(_enemy)
	{
		typeList.Add(typeof(PlayerDealMeleeDamageEvent));
		typeList.Add(typeof(PlayerDealSpellDamageEvent));
		typeList.Add(typeof(EnemyPoisonCureEvent));
        typeList.Add(typeof(EnemyDeathEvent));
		oldRegenHandler = _oldRegenHandler;
		enemy = _enemy;
	}

	public GameEventHandler OldRegenHandler
	{
		get { return oldRegenHandler; }
		set { oldRegenHandler = value; }
	}

    /// <summary>
    /// Runs before registration; removing this handler here means a second poison never stacks on
    /// an enemy that is already poisoned.
    /// </summary>
    public override void PreAdditionHook()
    {
        // if there is already an enemy poison handler, remove this one
        // this is to stop someone from poisoning an enemy twice in a row
        if (oldRegenHandler != null && oldRegenHandler.GetType() == typeof(EnemyPoisonHandler))
        {
            EventManager.RemoveHandler(this);
            return;
        }

        // if there already is some other kind of regen handler, remove it
        if (oldRegenHandler != null)
        {
            // Only one regen handler may be live per enemy, so the displaced one is unregistered
            // until poison ends.
            EventManager.RemoveHandler(oldRegenHandler);
        }
        // set the new regen handler
        enemy.RegenHandler = this;

        EventManager.AddEvent(new AnimPoisonEvent(new GridPos(enemy.GridPosX, enemy.GridPosY), 0));
		enemy.Effects.AddEffect(typeof(PoisonEnemyEffect));
        base.PreAdditionHook();
    }

	public virtual void ProcessGameEvent(PlayerDealMeleeDamageEvent _event)
	{
		RemovePoisonHandler();
	}
	
	public virtual void ProcessGameEvent(PlayerDealSpellDamageEvent _event)
	{
		RemovePoisonHandler();
	}

	public virtual void ProcessGameEvent(EnemyPoisonCureEvent _event)
	{
		RemovePoisonHandler();
	}

	/// <summary>
	/// While poisoned, only fast-regen enemies heal, by Level minus 1 if burning; reaching full
	/// health lifts the poison.
	/// </summary>
	public override void ProcessGameEvent(RevealEvent _event)
	{
		int burnStatus = 0;
		if (enemy.Effects.CheckEffect(typeof(BurningEffect)))
		{
			burnStatus = 1;
		}
		if (enemy.Health < enemy.HealthMax && _event.regenEnemy)
		{
			if (enemy.Effects.CheckEffect(typeof(FastRegenEffect)))
			{
				// Fast clone regeneration
				enemy.AddHealth(enemy.Level - burnStatus);
				// this might mean we are at full health and should remove the effect
				if (enemy.Health >= enemy.HealthMax)
				{
					RemovePoisonHandler();
				}
			}
		}
	}
	
	/// <summary>
	/// Any damage, a cure or full health ends the poison and restores the old regen handler, if one
	/// was kept.
	/// </summary>
	public void RemovePoisonHandler()
	{
        EventManager.RemoveHandler(this);
		enemy.Effects.RemoveEffect(typeof(PoisonEnemyEffect));
		enemy.RegenHandler = null;
		if (oldRegenHandler != null)
		{
			EventManager.AddHandler(oldRegenHandler);
			enemy.RegenHandler = oldRegenHandler;
		}
	}
}
