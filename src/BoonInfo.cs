/*
 * Describes one boon a god offers and decides whether the player may take it now. CanChoose reads
 * global state from GameManager and EventManager: the god's handler, the player's piety, level,
 * gold, health and inventory, and the current grid's enemies and revealed walls. As a struct, each
 * copy is separate, so code that changes a boon held in a list must write the changed copy back.
 */
using System;

public struct BoonInfo
{
	/// <summary>
	/// Piety needed; CanChoose rejects the boon while the player's piety is below it.
	/// </summary>
	public int cost;

	/// <summary>
	/// Added to cost each time GodBase.SetBoonUsed or SetBoonAvailable runs for this boon; zero by
	/// default, so the cost then stays put.
	/// </summary>
	public int costIncrease;

	/// <summary>
	/// Once true, CanChoose refuses the boon whatever the other checks say.
	/// </summary>
	public bool used;

	/// <summary>
	/// GodBase.SetBoonUsed and SetAllBoonsUsed never mark a repeatable boon as used.
	/// </summary>
	public bool repeatable;

	public int spriteNumber;

	public BoonEffectManager displayEffects;

	/// <summary>
	/// CanChoose compares this against a series of event types to pick an extra condition, and
	/// GodBase finds boons in its list by it.
	/// </summary>
	public Type boonEventType;

	public string name;

	public string description;

	/// <summary>
	/// Three gates in order: the god's handler must be registered (GodPactmaker is exempt), then
	/// piety and the used flag, then a per-type condition. Types not tested below pass once the
	/// first two gates hold.
	/// </summary>
	public bool CanChoose(GodBase god)
	{
		if (god.GetType() != typeof(GodPactmaker) && EventManager.GetHandlerByType(god.HandlerType) == null)
		{
			return false;
		}
		if (GameManager.player.Piety >= cost && !used)
		{
			if (boonEventType == typeof(BoonHumilityEvent))
			{
				return GameManager.player.Level > 1;
			}
			if (boonEventType == typeof(BoonTributeEvent))
			{
				return GameManager.player.Gold >= 15;
			}
			if (boonEventType == typeof(BoonFuryEvent))
			{
				PlayerObject player = GameManager.player;
				GameEventHandler handlerByType = EventManager.GetHandlerByType(typeof(PlayerDeathProtectionHandler));
				// True only when no death-protection handler is registered and all four Taurog
				// items are in the inventory.
				if (handlerByType == null && player.Inventory.HasItemType(typeof(TaurogBladeItem)) && player.Inventory.HasItemType(typeof(TaurogArmourItem)) && player.Inventory.HasItemType(typeof(TaurogShieldItem)) && player.Inventory.HasItemType(typeof(TaurogHelmetItem)))
				{
					return true;
				}
				return false;
			}
			if (boonEventType == typeof(BoonHealthBoostEvent))
			{
				PlayerObject player2 = GameManager.player;
				if (player2.Inventory.HasItemType(typeof(HealthPotionItem)))
				{
					return true;
				}
				return false;
			}
			if (boonEventType == typeof(BoonReflexEvent))
			{
				PlayerObject player3 = GameManager.player;
				if (player3.Inventory.HasItemType(typeof(HealthPotionItem)))
				{
					return true;
				}
				return false;
			}
			if (boonEventType == typeof(BoonManaBoostEvent))
			{
				PlayerObject player4 = GameManager.player;
				if (player4.Inventory.HasItemType(typeof(ManaPotionItem)))
				{
					return true;
				}
				return false;
			}
			if (boonEventType == typeof(BoonBloodTitheEvent))
			{
				PlayerObject player5 = GameManager.player;
				if (player5.HealthMax > 5)
				{
					return true;
				}
				return false;
			}
			if (boonEventType == typeof(BoonAbsolutionEvent))
			{
				// Needs room for a prayer bead and at least one enemy on the current grid at or
				// below the player's level that is not a boss, not undead and not flagged as
				// giving no experience.
				if (GameManager.player.Inventory.CanAddItem(new PrayerBeadItem()))
				{
					EnemyBase enemyBase = null;
					GridLevel currentGrid = GameManager.gridManager.CurrentGrid;
					for (int i = 0; i < currentGrid.xBlocks; i++)
					{
						for (int j = 0; j < currentGrid.yBlocks; j++)
						{
							EnemyBase enemy = GameManager.gridManager.CurrentGrid.GetEnemy(i, j);
							if (enemy != null && enemy.Level <= GameManager.player.Level && !enemy.IsBoss && !enemy.Effects.CheckEffect(typeof(UndeadEffect)) && !enemy.Effects.CheckEffect(typeof(NoExperienceEffect)))
							{
								// The loop keeps the lowest-level such enemy, but only whether one
								// exists affects the result.
								if (enemyBase == null)
								{
									enemyBase = enemy;
								}
								if (enemyBase.Level > enemy.Level)
								{
									enemyBase = enemy;
								}
							}
						}
					}
					if (enemyBase != null)
					{
						return true;
					}
				}
				return false;
			}
			if (boonEventType == typeof(BoonCleansingEvent))
			{
				if (GameManager.player.Inventory.CanAddItem(new PrayerBeadItem()))
				{
					return true;
				}
				return false;
			}
			if (boonEventType == typeof(BoonProtectionEvent))
			{
				if (GameManager.player.Inventory.CanAddItem(new PrayerBeadItem()))
				{
					return true;
				}
				return false;
			}
			// Wall boons need a minimum number of revealed walls on the current grid. The Stone
			// thresholds (3, 10, 20, 15) equal the counts given to WallWipeBoonEffect in
			// GodBinlor's boons.
			if (boonEventType == typeof(BoonWallWipeEvent))
			{
				if (GameManager.gridManager.CurrentGrid.CountRevealedWalls() >= 3)
				{
					return true;
				}
				return false;
			}
			if (boonEventType == typeof(BoonStoneSkinEvent))
			{
				if (GameManager.gridManager.CurrentGrid.CountRevealedWalls() >= 3)
				{
					return true;
				}
				return false;
			}
			if (boonEventType == typeof(BoonStoneFormEvent))
			{
				if (GameManager.gridManager.CurrentGrid.CountRevealedWalls() >= 10)
				{
					return true;
				}
				return false;
			}
			if (boonEventType == typeof(BoonStoneFistEvent))
			{
				if (GameManager.gridManager.CurrentGrid.CountRevealedWalls() >= 20)
				{
					return true;
				}
				return false;
			}
			if (boonEventType == typeof(BoonStoneHeartEvent))
			{
				if (GameManager.gridManager.CurrentGrid.CountRevealedWalls() >= 15)
				{
					return true;
				}
				return false;
			}
			return true;
		}
		return false;
	}
}
