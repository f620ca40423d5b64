using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Walks the player along the path to a MoveEvent's block, revealing the blocks around each step,
/// picks up the gold and drinks the blood pool where the player stops and shows the panels of what
/// else lies there. Each block revealed on the way regenerates the player's health (per level, twice
/// as fast with fast regeneration) unless poisoned, and mana unless burnt; an enemy on a revealed
/// block is met, and its effects unlock their codex texts.
/// </summary>
public class MoveHandler : GameEventHandler
{
	public MoveHandler() : base(1)
	{
		typeList.Add(typeof(MoveEvent));
		typeList.Add(typeof(RevealEvent));
	}

	/// <summary>
	/// Reveals the blocks around (_x, _y) that were not yet revealed, raising a RevealEvent for each.
	/// </summary>
	public static void Reveal(GridLevel _level, int _x, int _y, bool _regen)
	{
		for (int i = _x - 1; i <= _x + 1; i++)
		{
			for (int j = _y - 1; j <= _y + 1; j++)
			{
				if (_level.InBounds(i, j) && !_level.IsRevealed(i, j))
				{
					_level.terrain[i, j].RevealLevel = 2;
					EventManager.AddEvent(new RevealEvent(_level, i, j, _regen));
				}
			}
		}
	}

	public virtual void ProcessGameEvent(MoveEvent _event)
	{
		GridLevel level = GameManager.gridManager.CurrentGrid;
		PlayerObject player = GameManager.player;
		List<GridBlock> path = null;
		if (_event.teleport)
			path = new List<GridBlock> { level.terrain[_event.xGridPos, _event.yGridPos] };
		else if (level.InBounds(player.GridPosX, player.GridPosY))
			path = AStar.Search(level, level.terrain[player.GridPosX, player.GridPosY], level.terrain[_event.xGridPos, _event.yGridPos]);
		if (path == null)
			return;

		// The walk stops before a block it cannot enter.
		foreach (GridBlock block in path)
		{
			if (!level.IsPassable(block.x, block.y) || level.IsEnemy(block.x, block.y))
				break;
			player.PlaceInGrid(level, block.x, block.y);
			Reveal(level, block.x, block.y, true);
		}

		// A move that ends where it began (a second click on the block, a worship, an item dropped
		// at the player's feet) shows the panels of the block afresh, not a second time.
		if (player.GridPosX == _event.sourceXGridPos && player.GridPosY == _event.sourceYGridPos)
			EventManager.AddEvent(new PickupRefreshEvent());
		foreach (PickupBase pickup in level.GetPickupList(player.GridPosX, player.GridPosY).ToArray())
		{
			GoldPickup gold = pickup as GoldPickup;
			if (gold != null)
			{
				gold.Kill();
				EventManager.AddEvent(new EarnGoldEvent(player, gold.amount));
			}
			else if (pickup is BloodPickup)
			{
				pickup.Kill();
				EventManager.AddEvent(new PlayerDrinkBloodpoolEvent(player));
			}
			else if (pickup.pickupEventType != null)
			{
				EventManager.AddEvent((GameEvent)pickup.pickupEventType.GetConstructors()[0].Invoke(new object[] { pickup }));
			}
		}
	}

	public virtual void ProcessGameEvent(RevealEvent _event)
	{
		if (_event.grid.IsEnemy(_event.xGridPos, _event.yGridPos))
			_event.grid.GetEnemy(_event.xGridPos, _event.yGridPos).Effects.AddEnemyCodexEntries();
		if (!_event.regenEnemy)
			return;
		PlayerObject player = GameManager.player;
		if (!player.Effects.CheckEffect(typeof(PoisonPlayerEffect)) && player.Health > 0)
		{
			player.Health = Mathf.Min(player.HealthMax, player.Health + Mathf.RoundToInt(player.HealthRegen * player.Level * (player.Effects.CheckEffect(typeof(FastRegenEffect)) ? 2 : 1)));
			// held to a maximum of 0 or less, the hero dies, as after a blow
			if (player.Health <= 0)
				EventManager.AddEvent(new PlayerDeathEvent(player));
		}
		if (!player.Effects.CheckEffect(typeof(ManaBurnEffect)))
			player.AddMana(player.ManaRegen);
	}
}
