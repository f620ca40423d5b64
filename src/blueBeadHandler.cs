/*
 * Each qualifying enemy kill restores 1 mana to the player.
 */
using UnityEngine;

public class BlueBeadHandler : GameEventHandler
{
	public BlueBeadHandler() : base(5)
	{
		typeList.Add(typeof(EnemyDeathEvent) );
	}
	
	public void ProcessGameEvent( EnemyDeathEvent _event )
	{
		// Enemies without experience give no mana, and mana burn on the player also blocks the
		// gain.
		if( !_event.enemy.Effects.CheckEffect( typeof(NoExperienceEffect) ) )
		{
			if( !_event.player.Effects.CheckEffect( typeof(ManaBurnEffect)))
			{
				_event.player.AddMana( 1 );
			}
		}
	}
}
