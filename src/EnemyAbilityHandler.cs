using UnityEngine;

/// <summary>
/// The enemies' own abilities, carried as effects. A strike that hits a player still standing may
/// poison, burn mana, corrode, gaze or knock back; a hit enemy still standing may go berserk below
/// half health, blink or retreat. Moves blinking and retreating enemies.
/// </summary>
public class EnemyAbilityHandler : GameEventHandler
{
	public EnemyAbilityHandler()
		: base(5)
	{
		typeList.Add(typeof(EnemyDealMeleeDamageEvent));
		typeList.Add(typeof(PlayerDealMeleeDamageEvent));
		typeList.Add(typeof(EnemyManaBurnStrikeEvent));
		typeList.Add(typeof(EnemyDeathGazeEvent));
		typeList.Add(typeof(EnemyDealKnockBackEvent));
		typeList.Add(typeof(EnemyBerserkTriggerEvent));
		typeList.Add(typeof(EnemyBlinkEvent));
		typeList.Add(typeof(EnemyRetreatEvent));
		typeList.Add(typeof(EnemyReviveEvent));
		simulatedTypeList.Add(typeof(AttackEvent));
	}

	public virtual void ProcessGameEvent(EnemyDealMeleeDamageEvent _event)
	{
		PlayerObject player = _event.player;
		EnemyBase enemy = _event.enemy;
		if (!_event.dealsDamage || player.Health <= 0)
			return;
		if (enemy.Effects.CheckEffect(typeof(PoisonStrikeEffect)))
		{
			// An antidote takes the strike instead; its handler uses it up on the event.
			if (!player.Effects.CheckEffect(typeof(ImmunePoisonEffect_once)) && !player.Effects.CheckEffect(typeof(PoisonPlayerEffect)))
				player.Effects.AddEffect(typeof(PoisonPlayerEffect));
			EventManager.AddEvent(new EnemyPoisonStrikeEvent(player, enemy));
		}
		if (enemy.Effects.CheckEffect(typeof(ManaBurnStrikeEffect)))
			EventManager.AddEvent(new EnemyManaBurnStrikeEvent(player, enemy));
		if (enemy.Effects.CheckEffect(typeof(CorrosiveStrikeEffect)))
			EventManager.AddEvent(new PlayerTryCorrosionEvent(player, enemy, _event.attackInfo));
		if (enemy.Effects.CheckEffect(typeof(DeathGazeEffect)))
			EventManager.AddEvent(new EnemyDeathGazeEvent(player, enemy, enemy.Level));
		if (enemy.Effects.CheckEffect(typeof(KnockBackStrikeEffect)))
			EventManager.AddEvent(new EnemyDealKnockBackEvent(enemy, player, new GridPos(player.GridPosX, player.GridPosY), enemy.Level, _event.attackInfo));
	}

	public virtual void ProcessGameEvent(PlayerDealMeleeDamageEvent _event)
	{
		EnemyBase enemy = _event.enemy;
		if (enemy.Health <= 0)
			return;
		if (enemy.Effects.CheckEffect(typeof(BerserkEnemyEffect)) && enemy.Health * 2 <= enemy.HealthMax)
			EventManager.AddEvent(new EnemyBerserkTriggerEvent(enemy));
		if (enemy.Effects.CheckEffect(typeof(BlinkEffect)))
			EventManager.AddEvent(new EnemyBlinkEvent(enemy, new GridPos(), true));
		if (enemy.Effects.CheckEffect(typeof(RetreatEffect)))
			EventManager.AddEvent(new EnemyRetreatEvent(enemy, enemy.GridPosX + System.Math.Sign(enemy.GridPosX - _event.player.GridPosX),
				enemy.GridPosY + System.Math.Sign(enemy.GridPosY - _event.player.GridPosY)));
	}

	/// <summary>
	/// Mana stays burnt (no regeneration, potions or beads) until cured.
	/// </summary>
	public virtual void ProcessGameEvent(EnemyManaBurnStrikeEvent _event)
	{
		if (!_event.player.Effects.CheckEffect(typeof(ManaBurnEffect)))
			_event.player.Effects.AddEffect(typeof(ManaBurnEffect));
	}

	/// <summary>
	/// The gaze turns to stone a player left with no more health than its damage.
	/// </summary>
	public virtual void ProcessGameEvent(EnemyDeathGazeEvent _event)
	{
		if (_event.player.Health <= _event.damage)
		{
			_event.player.Health = 0;
			EventManager.AddEvent(new PlayerDeathEvent(_event.player));
		}
		_event.finalPlayerHealth = _event.player.Health;
		_event.finalEnemyHealth = _event.enemy.Health;
	}

	/// <summary>
	/// The player is pushed one block away from the enemy; where that block is taken the player is
	/// hurt by the knock instead.
	/// </summary>
	public virtual void ProcessGameEvent(EnemyDealKnockBackEvent _event)
	{
		PlayerObject player = _event.player;
		GridLevel level = _event.enemy.ParentLevel;
		int x = _event.playerPosition.x + System.Math.Sign(_event.playerPosition.x - _event.enemy.GridPosX);
		int y = _event.playerPosition.y + System.Math.Sign(_event.playerPosition.y - _event.enemy.GridPosY);
		if (level.IsPassable(x, y) && !level.IsEnemy(x, y))
		{
			player.PlaceInGrid(level, x, y);
			MoveHandler.Reveal(level, x, y, true);
		}
		else
		{
			player.Health = Mathf.Max(0, player.Health - _event.knockDamage);
			if (player.Health == 0)
				EventManager.AddEvent(new PlayerDeathEvent(player));
		}
	}

	/// <summary>
	/// Once: the trait gives way to doubled damage.
	/// </summary>
	public virtual void ProcessGameEvent(EnemyBerserkTriggerEvent _event)
	{
		_event.enemy.Effects.RemoveEffect(typeof(BerserkEnemyEffect));
		_event.enemy.Damage *= 2;
	}

	/// <summary>
	/// Without a block given, the enemy blinks to a random clear block near where it stood.
	/// </summary>
	public virtual void ProcessGameEvent(EnemyBlinkEvent _event)
	{
		GridPos pos = _event.gridPos;
		if (pos.x < 0)
			pos = _event.enemy.ParentLevel.GetRandomNearbyClearGridPos(_event.oldGridPos, _event.distantAllowed, RandomType.EnemyPlacement);
		if (pos.x >= 0)
			_event.enemy.MoveTo(pos.x, pos.y);
	}

	/// <summary>
	/// One block toward the target, if that block is free.
	/// </summary>
	public virtual void ProcessGameEvent(EnemyRetreatEvent _event)
	{
		EnemyBase enemy = _event.enemy;
		GridLevel level = enemy.ParentLevel;
		int x = enemy.GridPosX + System.Math.Sign(_event.targetX - enemy.GridPosX);
		int y = enemy.GridPosY + System.Math.Sign(_event.targetY - enemy.GridPosY);
		if (level.IsPassable(x, y) && !level.IsEnemy(x, y) && !level.IsPlayer(x, y))
			enemy.MoveTo(x, y);
	}

	/// <summary>
	/// Once: the enemy rises again at full health.
	/// </summary>
	public virtual void ProcessGameEvent(EnemyReviveEvent _event)
	{
		_event.enemy.Effects.RemoveEffect(typeof(ReviveEffect));
		_event.enemy.AddHealth(_event.enemy.HealthMax);
	}

	/// <summary>
	/// The prediction counts a corrosive strike.
	/// </summary>
	public virtual void ProcessSimulatedGameEvent(AttackEvent _event)
	{
		if (_event.enemy.Effects.CheckEffect(typeof(CorrosiveStrikeEffect)))
			EventManager.AddSimulatedEvent(new PlayerTryCorrosionEvent(_event.player, _event.enemy, _event.attackInfo));
	}
}
