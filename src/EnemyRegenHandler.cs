/*
 * Heals an enemy on each reveal event flagged regenEnemy, after taking off one point for burning
 * and consuming poison stacks, and queues animation and regen-loss records. EnemyPoisonHandler
 * derives from this and replaces the reveal behaviour.
 */
using UnityEngine;

// Handles logic for seeing certain events and then messing with the unit's behavior

public class EnemyRegenHandler : GameEventHandler {

	private EnemyBase enemy;
	
	public EnemyRegenHandler(EnemyBase _enemy) : base(1)
	{
		typeList.Add(typeof(RevealEvent));
		enemy = _enemy;
	}
	
	public virtual void ProcessGameEvent(RevealEvent _event)
	{
		// these are only performed for reveal events 
		if (!_event.regenEnemy)
			return;
		
		int totalLoss = 0;
		int burnStatus = 0;
		if (enemy.Effects.CheckEffect(typeof(BurningEffect)))
		{
			burnStatus = 1;
			totalLoss ++;
			EventManager.AddEvent(new AnimEnemyBurnEvent(enemy, new GridPos(enemy.GridPosX, enemy.GridPosY), false, 0));
		}
		// Regen is the enemy's level, minus one while burning; fast regen doubles both. Example: a
		// level 3 burning enemy with fast regen gets (3-1)*2 = 4 regen and a loss of 2.
		int healthRegenAmount = enemy.Level - burnStatus;
		if (enemy.Effects.CheckEffect(typeof(FastRegenEffect)))
		{
			healthRegenAmount *= 2;
			totalLoss *= 2;
		}

		if (enemy.Effects.CheckEffect(typeof(PoisonStackEnemyEffect)) && _event.regenEnemy)
		{
			PoisonStackEnemyEffect poisonEffect = (PoisonStackEnemyEffect)enemy.Effects.GetEffectInstance(typeof(PoisonStackEnemyEffect));
			// Poison consumes stacks up to the regen amount. Example: 5 stacks against 4 regen
			// leaves 0 regen and adds 4 to the loss.
			int poisonLoss = Mathf.Min(poisonEffect.poisonStacks, healthRegenAmount);
			healthRegenAmount -= poisonLoss;
			totalLoss += poisonLoss;
			enemy.Effects.RemoveEffectInstance(typeof(PoisonStackEnemyEffect), new PoisonStackEnemyEffect(enemy.Effects, poisonLoss, enemy));
			EventManager.AddEvent(new AnimEnemyHealthRegenEvent(enemy, new GridPos(enemy.GridPosX, enemy.GridPosY), poisonLoss, true, 0));
		}

		if (enemy.Health < enemy.HealthMax && _event.regenEnemy)
		{
			// The animated amount is capped at the missing health, while AddHealth receives the
			// uncapped amount; the loss is capped against the health still missing after healing.
			int totalHealthRegen = Mathf.Min(healthRegenAmount, enemy.HealthMax - enemy.Health);
			enemy.AddHealth(healthRegenAmount);
			totalLoss = Mathf.Min(totalLoss, enemy.HealthMax - enemy.Health);
			EventManager.AddEvent(new RecordEnemyRegenLossEvent(enemy, totalLoss));
			EventManager.AddEvent(new AnimEnemyHealthRegenEvent(enemy, new GridPos(enemy.GridPosX, enemy.GridPosY), totalHealthRegen, false, 0));
		}
	}
}
