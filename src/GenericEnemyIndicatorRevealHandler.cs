/*
 * Kills an enemy indicator when its tile is revealed, or when an enemy on its tile dies, is
 * quietly removed or blinks away, or when a removal event names its position. Partial reveals are
 * subscribed to but have no effect.
 */
using UnityEngine;


public class GenericEnemyIndicatorRevealHandler : GameEventHandler {
	protected GenericEnemyIndicator indicator;
	
	public GenericEnemyIndicatorRevealHandler(GenericEnemyIndicator _indicator) : base(20)
	{
		indicator = _indicator;
		typeList.Add(typeof(RevealEvent));
		typeList.Add(typeof(PartiallyRevealEvent));
		typeList.Add(typeof(EnemyBlinkEvent));
		typeList.Add(typeof(EnemyDeathEvent));
		typeList.Add(typeof(EnemyQuietRemoveEvent));
		typeList.Add(typeof(EnemyRemoveIndicatorEvent));
	}
	
	public virtual void ProcessGameEvent(RevealEvent _event)
	{
		// Level and position must both match, so a reveal at the same coordinates on another level
		// leaves the indicator alone.
		if (_event.grid == indicator.ParentLevel &&
		    _event.xGridPos == indicator.GridPosX && _event.yGridPos == indicator.GridPosY)
		{
			indicator.Kill();
		}
	}

	public virtual void ProcessGameEvent(PartiallyRevealEvent _event)
	{
	}

	public virtual void ProcessGameEvent(EnemyRemoveIndicatorEvent _event)
	{
		// Only x and y are compared here, with no level check, unlike the reveal and death checks.
		if (_event.gridPos.x == indicator.GridPosX && _event.gridPos.y == indicator.GridPosY)
		{
			indicator.Kill();
		}
	}

	public virtual void ProcessGameEvent(EnemyBlinkEvent _event)
	{
		// Matches the enemy's position before the blink, again without comparing levels.
		if (_event.oldGridPos.x == indicator.GridPosX && _event.oldGridPos.y == indicator.GridPosY)
		{
			indicator.Kill();
		}
	}

	public virtual void ProcessGameEvent(EnemyDeathEvent _event)
	{
		if (_event.enemy.ParentLevel == indicator.ParentLevel &&
		    _event.enemy.GridPosX == indicator.GridPosX && _event.enemy.GridPosY == indicator.GridPosY)
		{
			indicator.Kill();
		}
	}

	public virtual void ProcessGameEvent(EnemyQuietRemoveEvent _event)
	{
		if (_event.enemy.ParentLevel == indicator.ParentLevel &&
		    _event.enemy.GridPosX == indicator.GridPosX && _event.enemy.GridPosY == indicator.GridPosY)
		{
			indicator.Kill();
		}
	}
}
