using UnityEngine;
using System;

/// <summary>
/// Tracks at most one burning enemy, plus the particles on it. The burn pays out as spell damage
/// when the player damages a different enemy, and is then stripped.
/// </summary>
public class BurnDamageHandler : GameEventHandler {
	public EnemyBase lastBurnedEnemy;
	protected AnimParticles burn;
	
	public BurnDamageHandler() : base( 15 ) {
		lastBurnedEnemy = null;
		burn = null;
		
		typeList.Add( typeof(BurnEnemyEvent) );
		typeList.Add( typeof(PlayerDealMeleeDamageEvent) );
		typeList.Add( typeof(PlayerDealSpellDamageEvent) );
		typeList.Add( typeof(EnemyKnockBackEvent) );
		typeList.Add( typeof(LevelUpEvent) );
		typeList.Add( typeof(ChangeLevelNumberEvent) );
		typeList.Add( typeof(EnemyDeathEvent) );
		
		typeList.Add( typeof(BurnRemoveEvent) );
	}
	
	/// <summary>
	/// Removing and re-adding one stack keeps the count the same while recreating the effect after
	/// a level change.
	/// </summary>
	private void BurnDescriptionUpdate() {
		if( lastBurnedEnemy != null && lastBurnedEnemy.Effects.CheckEffect( typeof(BurningEffect) ) ) {
			lastBurnedEnemy.Effects.RemoveEffect( typeof(BurningEffect) );
			lastBurnedEnemy.Effects.AddEffect( typeof(BurningEffect) );
		}
	}
	
	public virtual void ProcessGameEvent( LevelUpEvent _event ) {
		BurnDescriptionUpdate();
	}
	
	public virtual void ProcessGameEvent( ChangeLevelNumberEvent _event ) {
		BurnDescriptionUpdate();
	}
	
	public virtual void ProcessGameEvent( BurnEnemyEvent _event ) {
		lastBurnedEnemy = _event.enemy;
		// Stacks are capped at twice the player level: at level 3, a burn at 5 stacks gets a 6th
		// and then stops.
		if( lastBurnedEnemy.Effects.CheckEffect( typeof(BurningEffect) ) ) {
			BurningEffect burnEffect = (BurningEffect)lastBurnedEnemy.Effects.GetEffectInstance( typeof(BurningEffect) );
			if( burnEffect.EffectCount < _event.player.Level * 2 ) {
				lastBurnedEnemy.Effects.AddEffect( typeof(BurningEffect) );
			}
		}
		else {
			lastBurnedEnemy.Effects.AddEffect( typeof(BurningEffect) );
			
			// Particles move only on the first stack. Adding stacks to an existing burn leaves
			// them where they are.
			MoveBurnParticles( lastBurnedEnemy );
		}
		
		// Each burn also adds a zero-strength poison stack when the enemy already carries poison
		// stacks.
		if( lastBurnedEnemy.Effects.CheckEffect( typeof(PoisonStackEnemyEffect) ) ) {
			lastBurnedEnemy.Effects.AddEffectInstance( typeof(PoisonStackEnemyEffect), new PoisonStackEnemyEffect( lastBurnedEnemy.Effects, 0, lastBurnedEnemy ) );
		}
		
		if( _event.player.Effects.CheckEffect( typeof(HeavyFireballEffect) ) ) {
			BurningEffect burnEffect = (BurningEffect)lastBurnedEnemy.Effects.GetEffectInstance( typeof(BurningEffect) );
			// Fills the burn straight to the cap. This relies on the branches above having
			// guaranteed a BurningEffect on the enemy.
			while( burnEffect.EffectCount < _event.player.Level * 2 ) {
				lastBurnedEnemy.Effects.AddEffect( typeof(BurningEffect) );
			}
		}
	}
	
	public virtual void ProcessGameEvent( PlayerDealMeleeDamageEvent _event ) {
		// A dead player triggers neither a payout nor new burns.
		if( _event.player.Health <= 0 ) {
			return;
		}
		
		if( lastBurnedEnemy != null ) {			
			// Hitting a different enemy detonates the old burn. Hitting the burning enemy consumes
			// the burn unless burning strike is active.
			if( _event.enemy != lastBurnedEnemy ) {
				if( lastBurnedEnemy.Effects.CheckEffect( typeof(BurningEffect) ) && lastBurnedEnemy.Health > 0	) {
					AttackInfoObject baseInfo = new AttackInfoObject( _event.player, lastBurnedEnemy );
					
					BurningEffect burnEffect = (BurningEffect)lastBurnedEnemy.Effects.GetEffectInstance( typeof(BurningEffect) );
					//NOTE: Have to reduce burning damage with resistances because it is now with the other attacks for damage shield.
						// But stuff that looks at base info should only look at BurningEffects damage count
						//NOTE: Also intentionally being rounded down to make sure damage is actually reduced by various %s
					int burnedDamageAmounts = burnEffect.EffectCount - (int)Mathf.Floor( burnEffect.EffectCount * ( lastBurnedEnemy.GetMagicResist() / 100.0f ) );
					// For example, 7 stacks against 25% magic resist deal 7 - floor(1.75) = 6.
					EventManager.AddEvent( new PlayerDealSpellDamageEvent( _event.player, lastBurnedEnemy, burnedDamageAmounts, false, baseInfo ) );
					// The damage amount is already fixed, so stripping the stacks afterwards does
					// not change it.
					EventManager.AddEvent( new BurnRemoveEvent( _event.player, lastBurnedEnemy ) );
					EventManager.AddEvent( new AnimEnemyBurnEvent( lastBurnedEnemy, new GridPos( lastBurnedEnemy.GridPosX, lastBurnedEnemy.GridPosY ), true, 0.0f ) );
					DestroyBurnParticles();
				}
				// Cleared even if the burn had already ended, so a stale target is never kept
				// after switching enemies.
				lastBurnedEnemy = null;
			}
			else {
				// Without burning strike, the hit consumes the burn and no payout event is raised
				// here.
				if( !_event.player.Effects.CheckEffect( typeof(BurningStrikeEffect) ) ) {
					//NOTE: Dont do damage here that is handled in the StatEffects and Stat Modifiers that come into play damage shield!
					
					EventManager.AddEvent( new BurnRemoveEvent( _event.player, lastBurnedEnemy) );
					EventManager.AddEvent( new AnimEnemyBurnEvent( lastBurnedEnemy, new GridPos( lastBurnedEnemy.GridPosX, lastBurnedEnemy.GridPosY ), true, 0.0f ) );
						
					lastBurnedEnemy = null;
					DestroyBurnParticles();
				}
				else {
					// With burning strike the burn stays and only the animation plays. The block
					// below queues another stack.
					EventManager.AddEvent( new AnimEnemyBurnEvent( lastBurnedEnemy, new GridPos( lastBurnedEnemy.GridPosX, lastBurnedEnemy.GridPosY ), true, 0.0f ) );
				}
			}
		}
		
		// Queued after the checks above, so the new burn targets the enemy just hit and sets
		// lastBurnedEnemy only when it is processed.
		if( _event.player.Effects.CheckEffect( typeof(BurningStrikeEffect) ) ) {
			EventManager.AddEvent( new BurnEnemyEvent( _event.player, _event.enemy ) );
		}
	}
	
	public virtual void ProcessGameEvent( PlayerDealSpellDamageEvent _event ) {
		if( lastBurnedEnemy != null ) {
			// Spell hits on the burning enemy itself change nothing. Only a different enemy
			// detonates the burn.
			if( _event.enemy != lastBurnedEnemy && _event.player.Health > 0 ) {
				if( lastBurnedEnemy.Effects.CheckEffect( typeof(BurningEffect) ) && lastBurnedEnemy.Health > 0 ) {
					AttackInfoObject baseInfo = new AttackInfoObject( _event.player, lastBurnedEnemy );
					
					BurningEffect burnEffect = (BurningEffect)lastBurnedEnemy.Effects.GetEffectInstance( typeof(BurningEffect) );
					//NOTE: Have to reduce burning damage with resistances because it is now with the other attacks for damage shield.
						// But stuff that looks at base info should only look at BurningEffects damage count
						//NOTE: Also intentionally being rounded down to make sure damage is actually reduced by various %s
					int burnedDamageAmounts = burnEffect.EffectCount - (int)Mathf.Floor( burnEffect.EffectCount * ( lastBurnedEnemy.GetMagicResist() / 100.0f ) );
					
					EventManager.AddEvent( new BurnSetMarkerEvent( lastBurnedEnemy ) );
					EventManager.AddEvent( new PlayerDealSpellDamageEvent( _event.player, lastBurnedEnemy, burnedDamageAmounts, false, baseInfo ) );
					EventManager.AddEvent( new BurnRemoveEvent( _event.player, lastBurnedEnemy ) );
					EventManager.AddEvent( new AnimEnemyBurnEvent( lastBurnedEnemy, new GridPos( lastBurnedEnemy.GridPosX, lastBurnedEnemy.GridPosY ), true, 0.0f ) );
					DestroyBurnParticles();
				}
				// Cleared here, so the queued payout spell event finds no tracked enemy and does
				// not detonate again.
				lastBurnedEnemy = null;
			}
		}
	}
	
	public virtual void ProcessGameEvent( EnemyKnockBackEvent _event ) {
		if( lastBurnedEnemy != null ) {			
			// Knockback counts only when it dealt damage. Knocking a different enemy detonates the
			// burn, using the knockback's attack info.
			if( _event.enemy != lastBurnedEnemy && GameManager.player.Health > 0 && _event.didDamage ) {
				if( lastBurnedEnemy.Effects.CheckEffect( typeof(BurningEffect) ) && lastBurnedEnemy.Health > 0 ) {
					BurningEffect burnEffect = (BurningEffect)lastBurnedEnemy.Effects.GetEffectInstance( typeof(BurningEffect) );
					//NOTE: Have to reduce burning damage with resistances because it is now with the other attacks for damage shield.
						// But stuff that looks at base info should only look at BurningEffects damage count
						//NOTE: Also intentionally being rounded down to make sure damage is actually reduced by various %s
					int burnedDamageAmounts = burnEffect.EffectCount - (int)Mathf.Floor( burnEffect.EffectCount * ( lastBurnedEnemy.GetMagicResist() / 100.0f ) );
					
					EventManager.AddEvent( new BurnSetMarkerEvent( lastBurnedEnemy ) );
					EventManager.AddEvent( new PlayerDealSpellDamageEvent( GameManager.player, lastBurnedEnemy, burnedDamageAmounts, false, _event.attackInfo ) );
					EventManager.AddEvent( new BurnRemoveEvent( GameManager.player, lastBurnedEnemy ) );
					EventManager.AddEvent( new AnimEnemyBurnEvent( lastBurnedEnemy, new GridPos( lastBurnedEnemy.GridPosX, lastBurnedEnemy.GridPosY ), true, 0.0f ) );
					DestroyBurnParticles();
				}
				lastBurnedEnemy = null;
			}
		}
		
		// Only the burning enemy itself passes this test. A different enemy has either cleared the
		// target above or been ignored.
		if( _event.enemy == lastBurnedEnemy && _event.didDamage ) {
			if( lastBurnedEnemy.Effects.CheckEffect( typeof(BurningEffect) ) && lastBurnedEnemy.Health > 0 ) {
				BurningEffect burnEffect = (BurningEffect)lastBurnedEnemy.Effects.GetEffectInstance( typeof(BurningEffect) );
				//NOTE: Have to reduce burning damage with resistances because it is now with the other attacks for damage shield.
					// But stuff that looks at base info should only look at BurningEffects damage count
					//NOTE: Also intentionally being rounded down to make sure damage is actually reduced by various %s
				int burnedDamageAmounts = burnEffect.EffectCount - (int)Mathf.Floor( burnEffect.EffectCount * ( lastBurnedEnemy.GetMagicResist() / 100.0f ) );
				
				EventManager.AddEvent( new BurnSetMarkerEvent( lastBurnedEnemy ) );
				EventManager.AddEvent( new PlayerDealSpellDamageEvent( GameManager.player, lastBurnedEnemy, burnedDamageAmounts, false, _event.attackInfo ) );
				EventManager.AddEvent( new BurnRemoveEvent( GameManager.player, lastBurnedEnemy ) );
				EventManager.AddEvent( new AnimEnemyBurnEvent( lastBurnedEnemy, new GridPos( lastBurnedEnemy.GridPosX, lastBurnedEnemy.GridPosY ), true, 0.0f ) );
				DestroyBurnParticles();
			}
			lastBurnedEnemy = null;
		}
	}
	
	public virtual void ProcessGameEvent( EnemyDeathEvent _event ) {
		// A killed target loses its particles and tracking, but its stacks are not stripped here.
		if( _event.enemy == lastBurnedEnemy ) {
			DestroyBurnParticles();
			lastBurnedEnemy = null;
		}
	}
	
	public virtual void ProcessGameEvent( BurnRemoveEvent _event ) {
		// Strips every stack one at a time. Each removal adds a zero-strength poison stack when
		// the enemy carries poison stacks.
		while( _event.enemy.Effects.CheckEffect( typeof(BurningEffect) ) ) {
			_event.enemy.Effects.RemoveEffect( typeof(BurningEffect) );
			if( _event.enemy.Effects.CheckEffect( typeof(PoisonStackEnemyEffect) ) ) {
				_event.enemy.Effects.AddEffectInstance( typeof(PoisonStackEnemyEffect), new PoisonStackEnemyEffect( _event.enemy.Effects, 0, _event.enemy ) );
			}
		}
	}
	
	/// <summary>
	/// Particles are built once and reused; later calls only reparent and reposition them. A dead
	/// enemy gets none.
	/// </summary>
	protected void MoveBurnParticles( EnemyBase _burningEnemy ) {
		
		if( _burningEnemy.Health <= 0 ) {
			return;
		}
		
		// Only the first fire layer is kept in the field. The second fire layer and the smoke are
		// attached to it as children.
		if( burn == null ) {
			Color[] colorsToMix = {
				new Color(0.25f, 0.11f, 0.05f),
				new Color(0.5f, 0.22f, 0.11f),
				new Color(1f, 0.45f, 0.23f),
				new Color(0.5f, 0.22f, 0.11f),
				new Color(0.25f, 0.11f, 0.05f)
			};
			
			burn = AnimParticles.CreateNew( "textures/particles/fireParticle01",
				0.2f, 0.25f,
				-0.5f, 0.6f, 0.8f, 0.1f,
				20, 20,
				colorsToMix,
				true,
				new Vector3( 0.0f, 0.1f, 0.0f ),
				new Vector3( 0.2f, 0.2f, 0.0f ),
				new Vector3( 0.0f, 0.7f, 0.0f ),
				new Vector3( 0.25f, 0.25f, 0.0f ),
				false,
				true,
				0.0f,
				100,
				ParticleShaderEnum.additive,
				true,
				20,
				true	);
			
			AnimParticles burn1 = AnimParticles.CreateNew( "textures/particles/fireParticle02",
				0.2f, 0.25f,
				-0.5f, 0.6f, 0.8f, 0.1f,
				20, 20,
				colorsToMix,
				true,
				new Vector3( 0.0f, 0.1f, 0.0f ),
				new Vector3( 0.2f, 0.2f, 0.0f ),
				new Vector3( 0.0f, 0.7f, 0.0f ),
				new Vector3( 0.25f, 0.25f, 0.0f ),
				false,
				true,
				0.0f,
				100,
				ParticleShaderEnum.additive,
				true,
				20,
				true	);
			
			Color[] colorsToMix2 = {
				new Color( 0.25f, 0.25f, 0.25f, 0.2f ),
				new Color( 0.3f, 0.3f, 0.3f, 0.25f ),
				new Color( 0.35f, 0.35f, 0.35f, 0.3f ),
				new Color( 0.2f, 0.2f, 0.2f, 0.4f ),
				new Color( 0.0f, 0.0f, 0.0f, 0.0f )
			};
			
			AnimParticles burn2 = AnimParticles.CreateNew( "textures/particles/smoke4",
				0.2f, 0.25f,
				0.75f, 0.7f, 0.85f, 0.05f,
				25, 30,
				colorsToMix2,
				true,
				new Vector3( 0.0f, 0.1f, 0.0f ),
				new Vector3( 0.05f, 0.2f, 0.0f ),
				new Vector3( 0.0f, 0.8f, 0.0f ),
				new Vector3( 0.05f, 0.25f, 0.0f ),
				false,
				true,
				0.0f,
				100,
				ParticleShaderEnum.alpha_blended,
				true,
				20,
				true	);
			
			burn.AddChildAnim( burn1 );
			burn.AddChildAnim( burn2 );
			
			burn1.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
			// The smoke sits 0.05 further along z than the fire layers.
			burn2.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.05f );
		}
		
		// If the enemy has no scene object, the particles are neither moved nor played.
		if( _burningEnemy.Effects.InGameObject != null ) {
			if( burn.Parent != null ) {
				burn.Parent.RemoveChild( burn );
			}
			_burningEnemy.Effects.InGameObject.AddChild( burn );
			
			// Random offset within the tile: x from 0.5 to about 0.77, y from 0.1 to 0.3.
			Vector3 position = new Vector3( UnityEngine.Random.Range( 15.0f, 23.0f ) / 30.0f, UnityEngine.Random.Range( 3.0f, 9.0f ) / 30.0f, -0.45f );
			burn.transform.localPosition = position;
			burn.Play( 0.0f, true );
		}
	}
	
	protected void DestroyBurnParticles() {
		// Nulls the field so the next burn builds fresh particles. A second call does nothing.
		if( burn != null ) {
			burn.Destroy();
			burn = null;
		}
	}
}
