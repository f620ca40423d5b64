using UnityEngine;

/// <summary>
/// Casting glyphs. A glyph cast on the player spends its mana as it is loaded; a targeted glyph
/// waits for its target through a GlyphClickHandler. SpendManaEvent casts when the mana is there
/// and raises its fail event, spending nothing, when it is not. Aimed at an enemy, a poison or petrify
/// glyph's preview shows in the player's thought bubble.
/// </summary>
public class GlyphHandler : GameEventHandler
{
	public GlyphHandler()
		: base(1)
	{
		typeList.Add(typeof(SpendManaEvent));
		typeList.Add(typeof(LoadHealGlyphEvent));
		typeList.Add(typeof(LoadMightGlyphEvent));
		typeList.Add(typeof(LoadSummonGlyphEvent));
		typeList.Add(typeof(LoadPoisonGlyphEvent));
		typeList.Add(typeof(LoadPetrifyGlyphEvent));
		typeList.Add(typeof(LoadKnockBackGlyphEvent));
		typeList.Add(typeof(LoadSwapGlyphEvent));
		typeList.Add(typeof(LoadWallBlastGlyphEvent));
		typeList.Add(typeof(LoadFireballGlyphEvent));
		typeList.Add(typeof(HealGlyphCastEvent));
		typeList.Add(typeof(MightGlyphCastEvent));
		typeList.Add(typeof(SummonGlyphCastEvent));
		typeList.Add(typeof(PoisonGlyphCastEvent));
		typeList.Add(typeof(PetrifyGlyphCastEvent));
		typeList.Add(typeof(KnockBackGlyphCastEvent));
		typeList.Add(typeof(SwapGlyphCastEvent));
		typeList.Add(typeof(WallBlastGlyphCastEvent));
		typeList.Add(typeof(RevealGlyphCastEvent));
		typeList.Add(typeof(FireballGlyphCastEvent));
		typeList.Add(typeof(EnemyPoisonEvent));
		typeList.Add(typeof(PlayerDealSpellDamageEvent));
		typeList.Add(typeof(PlayerDealMeleeDamageEvent));
		typeList.Add(typeof(EnemyRemoveSlowEvent));
		simulatedTypeList.Add(typeof(SpendManaEvent));
		simulatedTypeList.Add(typeof(PoisonGlyphCastEvent));
		simulatedTypeList.Add(typeof(PetrifyGlyphCastEvent));
	}

	/// <summary>
	/// Pays the glyph's mana for _castEvent.
	/// </summary>
	public static void Cast(PlayerObject _player, GlyphItem _glyph, GameEvent _castEvent)
	{
		EventManager.AddEvent(new SpendManaEvent(_player, _player.CalcManaCost(_glyph.ManaCost), _castEvent, new NotEnoughManaEvent(_player, _glyph)));
	}

	public virtual void ProcessGameEvent(SpendManaEvent _event)
	{
		if (_event.player.Mana >= _event.amount)
		{
			_event.player.Mana -= _event.amount;
			EventManager.AddEvent(_event.successEvent);
		}
		else
		{
			EventManager.AddEvent(_event.failEvent);
		}
	}

	public virtual void ProcessSimulatedGameEvent(SpendManaEvent _event)
	{
		if (_event.player.Mana >= _event.amount)
			EventManager.AddSimulatedEvent(_event.successEvent);
	}

	public virtual void ProcessSimulatedGameEvent(PoisonGlyphCastEvent _event)
	{
		EventManager.AddEvent(new ThoughtBubblePoisonEvent(_event.player, _event.enemy));
	}

	public virtual void ProcessSimulatedGameEvent(PetrifyGlyphCastEvent _event)
	{
		EventManager.AddEvent(new ThoughtBubblePetrifyEvent(_event.player, _event.enemy));
	}

	#region loading

	public virtual void ProcessGameEvent(LoadHealGlyphEvent _event)
	{
		Cast(_event.player, _event.glyph, new HealGlyphCastEvent(_event.player, _event.glyph));
	}

	public virtual void ProcessGameEvent(LoadMightGlyphEvent _event)
	{
		Cast(_event.player, _event.glyph, new MightGlyphCastEvent(_event.player, _event.glyph));
	}

	public virtual void ProcessGameEvent(LoadSummonGlyphEvent _event)
	{
		Cast(_event.player, _event.glyph, new SummonGlyphCastEvent(_event.player, _event.glyph));
	}

	public virtual void ProcessGameEvent(LoadPoisonGlyphEvent _event)
	{
		EventManager.AddHandler(new GlyphClickHandler(_event.glyph));
	}

	public virtual void ProcessGameEvent(LoadPetrifyGlyphEvent _event)
	{
		EventManager.AddHandler(new GlyphClickHandler(_event.glyph));
	}

	public virtual void ProcessGameEvent(LoadKnockBackGlyphEvent _event)
	{
		EventManager.AddHandler(new GlyphClickHandler(_event.glyph));
	}

	public virtual void ProcessGameEvent(LoadSwapGlyphEvent _event)
	{
		EventManager.AddHandler(new GlyphClickHandler(_event.glyph));
	}

	public virtual void ProcessGameEvent(LoadWallBlastGlyphEvent _event)
	{
		EventManager.AddHandler(new GlyphClickHandler(_event.glyph));
	}

	public virtual void ProcessGameEvent(LoadFireballGlyphEvent _event)
	{
		EventManager.AddHandler(new GlyphClickHandler(_event.glyph));
	}

	#endregion

	#region casting

	/// <summary>
	/// Heals level x4 (a Paladin level x5) and cures poison.
	/// </summary>
	public virtual void ProcessGameEvent(HealGlyphCastEvent _event)
	{
		PlayerObject player = _event.player;
		int heal = player.Level * (player.Class.GetType() == typeof(ClassPaladin) ? 5 : 4);
		player.Health = Mathf.Min(player.Health + heal, player.HealthMax);
		player.Effects.RemoveEffect(typeof(PoisonPlayerEffect));
	}

	/// <summary>
	/// +50% bonus damage until the next melee hit.
	/// </summary>
	public virtual void ProcessGameEvent(MightGlyphCastEvent _event)
	{
		_event.player.BonusDamagePercentage += 50;
		_event.player.Effects.AddEffectInstance(typeof(MightEffect), new MightEffect(_event.player.Effects, 0, 50));
	}

	/// <summary>
	/// The hit uses up the might, and the slow of a knocked-back enemy.
	/// </summary>
	public virtual void ProcessGameEvent(PlayerDealMeleeDamageEvent _event)
	{
		if (_event.enemy.Effects.CheckEffect(typeof(SlowedEffect)))
		{
			EventManager.AddEvent(new EnemyRemoveSlowEvent(_event.enemy));
		}
		MightEffect might = _event.player.Effects.GetEffectInstance(typeof(MightEffect)) as MightEffect;
		if (might != null)
		{
			_event.player.BaseDamage -= might.baseDamageIncrease;
			_event.player.BonusDamagePercentage -= might.bonusDamageIncrease;
			_event.player.Effects.RemoveEffect(typeof(MightEffect));
		}
	}

	public virtual void ProcessGameEvent(EnemyRemoveSlowEvent _event)
	{
		_event.enemy.Effects.RemoveEffect(typeof(SlowedEffect));
	}

	/// <summary>
	/// The nearest enemy not yet beside the player comes to a free block beside the player.
	/// </summary>
	public virtual void ProcessGameEvent(SummonGlyphCastEvent _event)
	{
		GridLevel level = GameManager.gridManager.CurrentGrid;
		GridPos playerPos = new GridPos(_event.player.GridPosX, _event.player.GridPosY);
		EnemyBase nearest = null;
		int nearestDistance = int.MaxValue;
		for (int i = 0; i < level.xBlocks; i++)
		{
			for (int j = 0; j < level.yBlocks; j++)
			{
				int distance = (int)Mathf.Max(Mathf.Abs(i - playerPos.x), Mathf.Abs(j - playerPos.y));
				if (level.IsEnemy(i, j) && distance > 1 && distance < nearestDistance)
				{
					nearest = level.GetEnemy(i, j);
					nearestDistance = distance;
				}
			}
		}
		GridPos pos = level.GetRandomNearbyClearGridPos(playerPos, false, RandomType.Random);
		if (nearest != null && pos.x >= 0)
		{
			nearest.MoveTo(pos.x, pos.y);
		}
	}

	/// <summary>
	/// The poison stops the enemy's regeneration until it is hurt, and leaves level x10 poison stacks.
	/// </summary>
	public virtual void ProcessGameEvent(PoisonGlyphCastEvent _event)
	{
		EventManager.AddEvent(new EnemyPoisonEvent(_event.player, _event.enemy));
		EventManager.AddEvent(new EnemyPoisonStackEvent(_event.player, _event.enemy, _event.player.Level * 10));
	}

	/// <summary>
	/// The poison handler takes the place of the enemy's regeneration, unless it is poisoned already.
	/// </summary>
	public virtual void ProcessGameEvent(EnemyPoisonEvent _event)
	{
		EnemyPoisonHandler poison = new EnemyPoisonHandler(_event.enemy, _event.enemy.RegenHandler);
		EventManager.AddHandler(poison);
		if (_event.enemy.RegenHandler == poison)
		{
			EventManager.AddEvent(new EnemyPoisonedEvent(_event.player, _event.enemy));
		}
	}

	/// <summary>
	/// The enemy leaves the grid and its block becomes a wall. It gives its level in experience, once
	/// more for each stack of the player's petrify experience.
	/// </summary>
	public virtual void ProcessGameEvent(PetrifyGlyphCastEvent _event)
	{
		_event.enemy.ParentLevel.RemoveEnemy(_event.enemy.GridPosX, _event.enemy.GridPosY);
		_event.enemy.Kill();
		EventManager.AddEvent(new EnemyPetrifyEvent(_event.player, _event.enemy));
		AppliedEffect stacks = _event.player.Effects.GetEffectInstance(typeof(PetrifyExperienceEffect));
		if (!_event.enemy.Effects.CheckEffect(typeof(NoExperienceEffect)))
			EventManager.AddEvent(new ExperienceEvent(_event.player, _event.enemy, _event.enemy.Level * (1 + (stacks != null ? stacks.EffectCount : 0))));
	}

	/// <summary>
	/// The enemy is pushed one block away from the player; where that block is taken it is hurt by
	/// the player's base damage instead. Either way it is slowed until the player's next hit on it.
	/// </summary>
	public virtual void ProcessGameEvent(KnockBackGlyphCastEvent _event)
	{
		EnemyBase enemy = _event.enemy;
		GridLevel level = enemy.ParentLevel;
		int x = enemy.GridPosX + System.Math.Sign(enemy.GridPosX - _event.player.GridPosX);
		int y = enemy.GridPosY + System.Math.Sign(enemy.GridPosY - _event.player.GridPosY);
		EnemyKnockBackEvent knockBack = new EnemyKnockBackEvent(enemy, new GridPos(_event.player.GridPosX, _event.player.GridPosY),
			_event.player.AdjustedBaseDamage, _event.attackInfo, true);
		if (level.IsPassable(x, y) && !level.IsEnemy(x, y) && !level.IsPlayer(x, y))
		{
			enemy.MoveTo(x, y);
		}
		else
		{
			enemy.TakeDamage(knockBack.knockDamage);
			knockBack.didDamage = true;
		}
		enemy.Effects.AddEffect(typeof(SlowedEffect));
		EventManager.AddEvent(knockBack);
	}

	public virtual void ProcessGameEvent(SwapGlyphCastEvent _event)
	{
		int x = _event.enemy.GridPosX;
		int y = _event.enemy.GridPosY;
		_event.enemy.MoveTo(_event.player.GridPosX, _event.player.GridPosY);
		_event.player.PlaceInGrid(_event.enemy.ParentLevel, x, y);
		EventManager.AddEvent(new PlayerSwapSuccessEvent());
	}

	public virtual void ProcessGameEvent(WallBlastGlyphCastEvent _event)
	{
		EventManager.AddEvent(new WallRemoveEvent(GameManager.gridManager.CurrentGrid, _event.pos));
	}

	/// <summary>
	/// Every block of the level not yet revealed is revealed, without letting enemies regenerate.
	/// </summary>
	public virtual void ProcessGameEvent(RevealGlyphCastEvent _event)
	{
		GridLevel level = GameManager.gridManager.CurrentGrid;
		for (int i = 0; i < level.xBlocks; i++)
		{
			for (int j = 0; j < level.yBlocks; j++)
			{
				if (!level.IsRevealed(i, j))
				{
					level.terrain[i, j].RevealLevel = 2;
					EventManager.AddEvent(new RevealEvent(level, i, j, false));
				}
			}
		}
	}

	/// <summary>
	/// Spell damage of level x4, then the enemy burns.
	/// </summary>
	public virtual void ProcessGameEvent(FireballGlyphCastEvent _event)
	{
		EventManager.AddEvent(new PlayerDealSpellDamageEvent(_event.player, _event.enemy, _event.player.Level * 4, true, new AttackInfoObject(_event.player, _event.enemy)));
		EventManager.AddEvent(new BurnEnemyEvent(_event.player, _event.enemy));
	}

	/// <summary>
	/// Takes the enemy's magic resistance off where the damage still has it, rounded down.
	/// </summary>
	public virtual void ProcessGameEvent(PlayerDealSpellDamageEvent _event)
	{
		int damage = _event.damage;
		if (_event.applyResist)
		{
			damage -= Mathf.FloorToInt(damage * _event.enemy.GetMagicResist() / 100f);
		}
		_event.enemy.TakeDamage(damage);
	}

	#endregion
}
