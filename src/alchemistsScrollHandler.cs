/*
 * Turns a level-up into one stored charge and spends that charge on a later potion quaff, but only
 * if the player can pay 3 gold. The item's charged flag is the only state the two handlers share.
 */
using UnityEngine;

public class AlchemistsScrollHandler : GameEventHandler {
	
	private AlchemistsScrollItem item;
	
	public AlchemistsScrollHandler( AlchemistsScrollItem _item ) : base( 5 )
	{
		typeList.Add( typeof(LevelUpEvent) );
		typeList.Add (typeof(QuaffAnyPotionEvent) );
		
		item = _item;
	}
	
	public virtual void ProcessGameEvent( LevelUpEvent _event )
	{
		// Extra level-ups while already charged do nothing, so at most one charge is ever stored.
		if( !item.charged )
		{
			item.charged = true;
			
			item.SetExplanation( TextManager.getTextManager().GetText( "InvItemExplanation_AlchemistsScroll_Charged" ) );
			
			EventManager.AddEvent(new AudioItemChargeEvent(0.002f));
		}
	}
	
	public virtual void ProcessGameEvent( QuaffAnyPotionEvent _event )
	{
		// For example, with 5 gold a quaff leaves 2 gold and raises max health from 40 to 48. With
		// 2 gold nothing happens and the charge is kept.
		if( item.charged && GameManager.player.Gold >= 3 )
		{
			GameManager.player.Gold -= 3;
			EventManager.AddEvent(new SpendGoldEvent( GameManager.player, 0 ) );
			GameManager.player.HealthMax += 8;
			
			item.charged = false;
			item.SetExplanation( TextManager.getTextManager().GetText( "InvItemExplanation_AlchemistsScroll_Uncharged" ) );
		}
	}
}
