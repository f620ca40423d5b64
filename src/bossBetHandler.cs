/*
 * Raises the value of an enemy's drop by half when the drop is legendary.
 */
using UnityEngine;

public class BossBetHandler : GameEventHandler
{	
	public BossBetHandler() : base( 1 )
	{
		typeList.Add( typeof(EnemyDeathEvent) );
	}
	
	public virtual void ProcessGameEvent( EnemyDeathEvent _event )
	{
		// Legendary is tested as a bit flag, so an item type with other flags set still counts; a
		// missing drop is skipped.
		if( _event.enemy.DropItem != null && ( (int)_event.enemy.DropItem.ItemType & (int)ItemEnum.Legendary ) > 0 )
		{
			_event.enemy.DropItem.Value += _event.enemy.DropItem.Value / 2;
		}
	}
}
