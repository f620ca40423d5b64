using UnityEngine;

/// <summary>
/// The standard melee attack: resolves an AttackEvent into strikes, retaliation and death. Who
/// strikes first comes from the attack info; the one struck back at only if still alive. A slain
/// enemy leaves the grid, drops its item (and a blood pool for a blood mage) and gives its level in
/// experience, and its level again as bonus for each level it stood above the player and for each
/// stack of the player's learning (the score screen's bonus XP); an ExperienceEvent, from a kill or
/// elsewhere, is added to the player. The player's dodge chance may turn an enemy's blow aside, a
/// poisoning strike leaves poison stacks, and a blow that hurts heals a life-stealing player.
/// </summary>
public class AttackHandler : GameEventHandler
{
	// A reflex potion rolls the next dodge ahead, so the preview knows it.
	protected bool dodgeRolled;
	protected bool dodges;

	public AttackHandler()
		: base(1)
	{
		typeList.Add(typeof(AttackEvent));
		typeList.Add(typeof(PlayerDealMeleeDamageEvent));
		typeList.Add(typeof(EnemyAttemptMeleeDamageEvent));
		typeList.Add(typeof(EnemyDealMeleeDamageEvent));
		typeList.Add(typeof(EnemyDeathEvent));
		typeList.Add(typeof(SimulateNextAttackEvent));
		typeList.Add(typeof(PlayerNonCombatDamageEvent));
		typeList.Add(typeof(ExperienceEvent));
		typeList.Add(typeof(PlayerDodgeRollEvent));
		typeList.Add(typeof(EnemyPoisonStackEvent));
		simulatedTypeList.Add(typeof(AttackEvent));
	}

	/// <summary>
	/// (base + extra) raised by the bonus percentage, less the enemy's physical resistance (its magic
	/// resistance for a magic attack).
	/// </summary>
	protected int PlayerDamage(AttackInfoObject _info)
	{
		float damage = (_info.playerBaseDamage + _info.playerExtraDamage) * (100 + _info.playerBonusDamage) / 100f;
		int resist = _info.playerMagicAttack ? _info.enemyMagicResist : _info.enemyPhysicalResist;
		return Mathf.Max(0, Mathf.FloorToInt(damage * (100 - resist) / 100f));
	}

	/// <summary>
	/// The enemy's damage, less the player's capped physical resistance and damage reduction.
	/// </summary>
	protected int EnemyDamage(AttackInfoObject _info)
	{
		float damage = (_info.enemyBaseDamage + _info.enemyExtraDamage) * (100 + _info.enemyBonusDamage) / 100f;
		int resist = _info.playerPhysicalResistCap > 0 ? Mathf.Min(_info.playerPhysicalResist, _info.playerPhysicalResistCap) : _info.playerPhysicalResist;
		return Mathf.Max(0, Mathf.FloorToInt(damage * (100 - resist) / 100f) - _info.playerDamageReduction);
	}

	public virtual void ProcessGameEvent(AttackEvent _event)
	{
		// Melee reaches only the eight neighbours.
		if (Mathf.Abs(_event.enemy.GridPosX - _event.player.GridPosX) > 1 || Mathf.Abs(_event.enemy.GridPosY - _event.player.GridPosY) > 1)
			return;
		if (_event.attackInfo.playerStrikesFirst)
			EventManager.AddEvent(new PlayerDealMeleeDamageEvent(_event.player, _event.enemy, PlayerDamage(_event.attackInfo), true, 0f, _event.attackInfo));
		else
			EventManager.AddEvent(new EnemyAttemptMeleeDamageEvent(_event.player, _event.enemy, EnemyDamage(_event.attackInfo), true, 0f, _event.attackInfo));
	}

	public virtual void ProcessGameEvent(PlayerDealMeleeDamageEvent _event)
	{
		_event.enemy.TakeDamage(_event.damage);
		_event.attackInfo.enemyHealthEnd = _event.enemy.Health;
		AppliedEffect lifeSteal = _event.player.Effects.GetEffectInstance(typeof(PlayerLifeStealEffect));
		if (lifeSteal != null && _event.damage > 0)
			_event.player.Health = Mathf.Min(_event.player.HealthMax, _event.player.Health + lifeSteal.EffectCount);
		AppliedEffect poisonStrike = _event.player.Effects.GetEffectInstance(typeof(PoisonStackStrikeEffect));
		if (poisonStrike != null && _event.enemy.Health > 0)
			EventManager.AddEvent(new EnemyPoisonStackEvent(_event.player, _event.enemy, poisonStrike.EffectCount));
		if (_event.enemy.Health > 0 && _event.allowRetaliation)
			EventManager.AddEvent(new EnemyAttemptMeleeDamageEvent(_event.player, _event.enemy, EnemyDamage(_event.attackInfo), false, 0f, _event.attackInfo));
	}

	/// <summary>
	/// The player's dodge chance (the DodgeEffects, in percent) against a blow.
	/// </summary>
	protected bool RollDodge(PlayerObject _player)
	{
		AppliedEffect dodge = _player.Effects.GetEffectInstance(typeof(DodgeEffect));
		return dodge != null && Recipe.Range(0, 100, RandomType.Random) < dodge.EffectCount;
	}

	public virtual void ProcessGameEvent(PlayerDodgeRollEvent _event)
	{
		dodgeRolled = true;
		dodges = RollDodge(_event.player);
	}

	/// <summary>
	/// A dodged blow deals no damage; the fight goes on.
	/// </summary>
	public virtual void ProcessGameEvent(EnemyAttemptMeleeDamageEvent _event)
	{
		bool dodged = dodgeRolled ? dodges : RollDodge(_event.player);
		dodgeRolled = false;
		if (dodged)
			EventManager.AddEvent(new PlayerDodgeEvent(_event.player));
		EventManager.AddEvent(new EnemyDealMeleeDamageEvent(_event.player, _event.enemy, _event.damage, _event.allowRetaliation, _event.delay, !dodged, _event.attackInfo));
	}

	/// <summary>
	/// Poison stacks eat into the enemy's regeneration; the first ones put their marker on it.
	/// </summary>
	public virtual void ProcessGameEvent(EnemyPoisonStackEvent _event)
	{
		EffectManager effects = _event.enemy.Effects;
		bool marked = effects.CheckEffect(typeof(PoisonStackEnemyEffect));
		effects.AddEffectInstance(typeof(PoisonStackEnemyEffect), new PoisonStackEnemyEffect(effects, _event.poisonStacks, _event.enemy));
		PoisonStackEnemyEffect stacks = (PoisonStackEnemyEffect)effects.GetEffectInstance(typeof(PoisonStackEnemyEffect));
		if (!marked && _event.enemy.InGameObject != null)
		{
			stacks.marker = new EnemyPoisonStackEffectHandler(_event.enemy.InGameObject, stacks);
			EventManager.AddHandler(stacks.marker);
		}
	}

	public virtual void ProcessGameEvent(EnemyDealMeleeDamageEvent _event)
	{
		if (_event.dealsDamage)
			_event.player.Health = Mathf.Max(0, _event.player.Health - _event.damage);
		_event.attackInfo.playerHealthEnd = _event.player.Health;
		if (_event.player.Health == 0)
		{
			_event.attackInfo.playerDied = true;
			EventManager.AddEvent(new PlayerDeathEvent(_event.player));
		}
		else if (_event.allowRetaliation)
		{
			EventManager.AddEvent(new PlayerDealMeleeDamageEvent(_event.player, _event.enemy, PlayerDamage(_event.attackInfo), false, 0f, _event.attackInfo));
		}
	}

	public virtual void ProcessGameEvent(PlayerNonCombatDamageEvent _event)
	{
		_event.player.Health = Mathf.Max(0, _event.player.Health - _event.damage);
		if (_event.player.Health == 0)
			EventManager.AddEvent(new PlayerDeathEvent(_event.player));
	}

	public virtual void ProcessGameEvent(EnemyDeathEvent _event)
	{
		EnemyBase enemy = _event.enemy;
		PoisonStackEnemyEffect stacks = enemy.Effects.GetEffectInstance(typeof(PoisonStackEnemyEffect)) as PoisonStackEnemyEffect;
		if (stacks != null && stacks.marker != null)
			EventManager.RemoveHandler(stacks.marker);
		enemy.Kill();
		enemy.ParentLevel.RemoveEnemy(enemy.GridPosX, enemy.GridPosY);
		if (enemy.IsBoss)
			EventManager.AddEvent(new CodexAddBossEntryEvent(enemy.GetType().ToString()));
		if (enemy.DropItem != null)
			EventManager.AddEvent(new ItemSpawnEvent(enemy.ParentLevel, new GridPos(enemy.GridPosX, enemy.GridPosY), enemy.DropItem));
		if (_event.player.Effects.CheckEffect(typeof(BloodMagePowerHungryEffect)))
			new BloodPickup(17408 | 17).PlaceInGrid(enemy.ParentLevel, enemy.GridPosX, enemy.GridPosY);
		if (!enemy.Effects.CheckEffect(typeof(NoExperienceEffect)))
		{
			EventManager.AddEvent(new EnemyXPDeathEvent(_event.player, enemy));
			AppliedEffect learning = _event.player.Effects.GetEffectInstance(typeof(LearningEffect));
			int bonus = (Mathf.Max(0, enemy.Level - _event.player.Level) + (learning != null ? learning.EffectCount : 0)) * enemy.Level;
			EventManager.AddEvent(new ExperienceEvent(_event.player, enemy, enemy.Level + bonus, bonus));
		}
	}

	public virtual void ProcessGameEvent(ExperienceEvent _event)
	{
		_event.player.AddExperience(_event.experience);
	}

	/// <summary>
	/// Shows the predicted outcome of the next attack in the player's thought bubble: death, victory,
	/// a dodge already rolled, what the enemy's strike will do to the player, else safety.
	/// </summary>
	public virtual void ProcessGameEvent(SimulateNextAttackEvent _event)
	{
		EffectManager enemyEffects = _event.enemy.Effects;
		if (_event.attackInfo.playerDied)
			EventManager.AddEvent(new ThoughtBubbleDeathEvent(_event.player, _event.enemy));
		else if (_event.attackInfo.enemyHealthEnd == 0)
			EventManager.AddEvent(new ThoughtBubbleVictoryEvent(_event.player, _event.enemy));
		else if (dodgeRolled && dodges)
			EventManager.AddEvent(new ThoughtBubbleDodgeEvent(_event.player, _event.enemy));
		else if (enemyEffects.CheckEffect(typeof(PoisonStrikeEffect)))
			EventManager.AddEvent(new ThoughtBubblePoisonEvent(_event.player, _event.enemy));
		else if (enemyEffects.CheckEffect(typeof(ManaBurnStrikeEffect)))
			EventManager.AddEvent(new ThoughtBubbleManaBurnEvent(_event.player, _event.enemy));
		else if (enemyEffects.CheckEffect(typeof(CorrosiveStrikeEffect)))
			EventManager.AddEvent(new ThoughtBubbleCorrosionEvent(_event.player, _event.enemy));
		else if (enemyEffects.CheckEffect(typeof(CurseStrikeEffect)))
			EventManager.AddEvent(new ThoughtBubbleLowerResistEvent(_event.player, _event.enemy));
		else
			EventManager.AddEvent(new ThoughtBubbleSafeEvent(_event.player, _event.enemy));
	}

	/// <summary>
	/// Predicts the strikes into the attack info, changing nothing.
	/// </summary>
	public virtual void ProcessSimulatedGameEvent(AttackEvent _event)
	{
		AttackInfoObject info = _event.attackInfo;
		int playerDamage = PlayerDamage(info);
		int enemyDamage = dodgeRolled && dodges ? 0 : EnemyDamage(info);
		if (info.playerStrikesFirst)
			info.enemyHealthEnd = Mathf.Max(0, info.enemyHealthStart - playerDamage);
		if (info.enemyHealthEnd > 0)
			info.playerHealthEnd = Mathf.Max(0, info.playerHealthStart - enemyDamage);
		if (!info.playerStrikesFirst && info.playerHealthEnd > 0)
			info.enemyHealthEnd = Mathf.Max(0, info.enemyHealthStart - playerDamage);
		info.playerDied = info.playerHealthEnd == 0;
		if (info.enemyHealthEnd == 0)
			EventManager.AddSimulatedEvent(new EnemyDeathEvent(_event.player, _event.enemy));
	}
}
