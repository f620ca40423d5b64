using System;
using UnityEngine;

// Handles logic for seeing certain events and then messing with the unit's behavior

public class BaseGodHandler : GameEventHandler {

    protected GodBase god;

    /// <summary>
    /// Priority 99 puts god handlers after lower-priority handlers in the sort order.
    /// </summary>
    public BaseGodHandler(GodBase _god)
        : base(99)
    {
        god = _god;
        typeList.Add(typeof(ConvertGodMessageEvent));
    }

    public Type GodType
    {
        get { return god.GetType(); }
    }

    public GodBase God
    {
        get { return god; }
    }

    public virtual void ShowConversionMessage(int _pietyCost)
    {
    }

	public virtual void ProcessGameEvent(ConvertGodMessageEvent _event)
	{
		ShowConversionMessage(_event.pietyCost);
	}

	/// <summary>
	/// A piety loss is left out of the god's message list while the player has GodProtectionEffect,
	/// but the piety event is still raised; boon costs are always shown.
	/// </summary>
	protected virtual void LogPietyEffect(PietyEffectBase _effect)
	{
		// dont show effects if the player already has a protection
		if (_effect.PietyNum < 0 && GameManager.player.Effects.CheckEffect(typeof(GodProtectionEffect)) && !_effect.IsBoonCost)
		{
			
		}
		else
		{
			god.AddPietyMessage(_effect);
		}
		if (_effect.IsBoonCost)
		{	// hack 
			// also hacky, but these costs are weird since they dont generate real loss messages either
			// they also dont respect immunities, but it is near impossible to circumvent that check
			EventManager.AddEvent(new PlayerPietyEvent(GameManager.player, _effect.PietyNum, true));
		}
		else
		{
        	EventManager.AddEvent(new PlayerPietyEvent(GameManager.player, _effect.PietyNum));
		}
	}

	/// <summary>
	/// Marks the boon taken and pays its piety cost.
	/// </summary>
	protected void TakeBoon(GodBoonEvent _event)
	{
		LogPietyEffect(new BoonCostPietyEffect(-_event.pietyCost, _event.god.GetBoon(_event.GetType()).spriteNumber, _event.boonName));
		_event.god.SetBoonUsed(_event);
	}

	/// <summary>
	/// Revealed walls of the current level, up to _count, crumble.
	/// </summary>
	protected void WipeWalls(int _count)
	{
		GridLevel grid = GameManager.gridManager.CurrentGrid;
		for (int i = 0; i < grid.xBlocks && _count > 0; i++)
		{
			for (int j = 0; j < grid.yBlocks && _count > 0; j++)
			{
				if (grid.IsWall(i, j) && grid.IsRevealed(i, j) && (grid.terrain[i, j].Flags & GridFlags.Destructible) != 0)
				{
					EventManager.AddEvent(new WallRemoveEvent(grid, new GridPos(i, j)));
					_count--;
				}
			}
		}
	}

	/// <summary>
	/// The item drops on the player's tile and is picked up as if stepped on.
	/// </summary>
	protected void GiveItem(InventoryItem _item)
	{
		PlayerObject player = GameManager.player;
		EventManager.AddEvent(new ItemSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(player.GridPosX, player.GridPosY), _item));
		EventManager.AddEvent(new MoveEvent(player.GridPosX, player.GridPosY, false));
	}
}
