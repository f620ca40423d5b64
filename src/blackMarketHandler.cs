/*
 * Adds 1 to the amount of every gold spawn, so a spawn of 3 becomes 4.
 */
using UnityEngine;

public class BlackMarketHandler : GameEventHandler 
{	
	public BlackMarketHandler() : base( 1 )
	{
		typeList.Add( typeof(GoldSpawnEvent) );
	}
	
	public virtual void ProcessGameEvent( GoldSpawnEvent _event )
	{
		_event.amount = _event.amount + 1;
	}
}
