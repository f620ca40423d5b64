/*
 * Gives 2 experience for killing an enemy whose level equals the player's. The same rule is
 * applied both for real kills and in simulation, where it only adds to the predicted experience.
 */
using UnityEngine;

public class BalancedSwordHandler : GameEventHandler 
{
	private BalancedSwordItem item;
	
	public BalancedSwordHandler( BalancedSwordItem _item ) : base( 5 )
	{
		// The death event is registered in both lists, so the prediction and the real award follow
		// the same rule.
		simulatedTypeList.Add( typeof(EnemyDeathEvent ) );
		typeList.Add( typeof(RemoveBalancedSwordEvent ) );
		
		typeList.Add( typeof(EnemyDeathEvent ) );
		
		item = _item;
	}
	
	public void ProcessGameEvent( EnemyDeathEvent _event )
	{
		// Enemies carrying the no-experience effect give no bonus, even at a matching level.
		if( !_event.enemy.Effects.CheckEffect( typeof( NoExperienceEffect ) ) &&
			_event.enemy.Level == GameManager.player.Level )
		{
			EventManager.AddEvent( new ExperienceEvent( GameManager.player, _event.enemy, 2, 2 ) );
		}
	}
	
	public void ProcessSimulatedGameEvent( EnemyDeathEvent _event )
	{
		if( !_event.enemy.Effects.CheckEffect( typeof( NoExperienceEffect ) ) &&
			_event.enemy.Level == GameManager.player.Level )
		{
			// This only changes the event's prediction; no experience event is queued.
			_event.predictedExperience += 2;
		}
	}
	
	public void ProcessGameEvent( RemoveBalancedSwordEvent _event )
	{
		// The handler unregisters itself, after which neither kill path adds the bonus.
		EventManager.RemoveHandler( this );
	}
}
