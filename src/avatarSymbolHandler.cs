/*
 * Each enemy kill raises the item's damage charges, and the item's conversion value is then
 * recomputed from them.
 */
using UnityEngine;

public class AvatarSymbolHandler : GameEventHandler {
	
	private AvatarSymbolItem_old	item;
		
	public AvatarSymbolHandler( AvatarSymbolItem_old _item ) : base( 5 )
	{
		typeList.Add( typeof(EnemyDeathEvent) );
		
		item					= _item;
	}
	
	public virtual void ProcessGameEvent( EnemyDeathEvent _event )
	{
		item.damageCharges += 10;
		// Charges are capped at 100, so a kill at 95 gives 105, which is cut back to 100.
		if( item.damageCharges > 100 )
		{
			item.damageCharges = 100;	
		}
		item.SetExplanation();
		
		// Conversion is half the charges, held to 1..50. For example, 100 charges gives 50.
		item.ConversionValue = item.damageCharges / 2;
			
		if( item.ConversionValue > 50 )
		{
			item.ConversionValue = 50;	
		}
		if( item.ConversionValue < 1 )
		{
			item.ConversionValue = 1;
		}
	}
}
