/*
 * Shows a small thought bubble on the player for a set of combat conditions, and hides it again on
 * mouse-over or removal. The bubble is created once in the constructor and parented to the player.
 * Each condition event makes it visible, swaps in a numbered sprite, and orients it from the
 * player's grid cell toward the enemy's. The same bubble is reused every time, so the latest
 * event's sprite is the one shown.
 */
using UnityEngine;

public class ThoughtBubbleHandler : GameEventHandler {
	/// <summary>
	/// Owned by this handler and attached to the player for the handler's lifetime.
	/// </summary>
	private ThoughtBubble	bubble;
	
	public ThoughtBubbleHandler()
		: base( 1 )
	{
		// The player must already exist when this handler is built, since the bubble is attached
		// to it at once.
		bubble	= ThoughtBubble.CreateNew();
		GameManager.player.AddChild( bubble );
		
		// A fixed local offset from the player; the negative z places it apart from the player on
		// the depth axis.
		bubble.transform.localPosition = new Vector3(0.5f, 0.5f, -3.0f);
		
		// It starts hidden, so nothing shows until a condition event arrives.
		bubble.Visible = false;
		
		typeList.Add( typeof( ThoughtBubbleSafeEvent ) );
		typeList.Add( typeof( ThoughtBubbleVictoryEvent ) );
		typeList.Add( typeof( ThoughtBubbleDodgeEvent ) );
		typeList.Add( typeof( ThoughtBubbleDeathEvent ) );
		typeList.Add( typeof( ThoughtBubblePoisonEvent ) );
		typeList.Add( typeof( ThoughtBubbleManaBurnEvent ) );
		typeList.Add( typeof( ThoughtBubblePetrifyEvent ) );
		typeList.Add( typeof( ThoughtBubbleWeakenEvent ) );
		typeList.Add( typeof( ThoughtBubbleLowerResistEvent ) );
		typeList.Add( typeof( ThoughtBubbleCorrosionEvent ) );
		typeList.Add( typeof( ThoughtBubbleRemoveEvent ) );
		typeList.Add( typeof( MouseOverGridEvent ) );
	}
	
	/// <summary>
	/// Every condition handler uses the same pattern and needs both a player and an enemy on the
	/// event for the orientation.
	/// </summary>
	public virtual void ProcessGameEvent( ThoughtBubbleSafeEvent _event )
	{
		bubble.Visible = true;
		// Each condition picks its sprite by number, and all of them are scaled to 0.65.
		SpriteBase sb = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber( 1030, 0.65f, 0.65f );
		bubble.SetConditionSprite( sb );
		// Orientation takes the player's cell first and the enemy's second.
		bubble.SetOrientation( new GridPos(_event.player.GridPosX, _event.player.GridPosY), new GridPos(_event.enemy.GridPosX, _event.enemy.GridPosY) );
	}
	
	public virtual void ProcessGameEvent( ThoughtBubbleVictoryEvent _event )
	{
		bubble.Visible = true;
		SpriteBase sb = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber( 1035, 0.65f, 0.65f );
		bubble.SetConditionSprite( sb );
		bubble.SetOrientation( new GridPos(_event.player.GridPosX, _event.player.GridPosY), new GridPos(_event.enemy.GridPosX, _event.enemy.GridPosY) );
	}
	
	public virtual void ProcessGameEvent( ThoughtBubbleDodgeEvent _event )
	{
		bubble.Visible = true;
		SpriteBase sb = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber( 6155, 0.65f, 0.65f );
		bubble.SetConditionSprite( sb );
		bubble.SetOrientation( new GridPos(_event.player.GridPosX, _event.player.GridPosY), new GridPos(_event.enemy.GridPosX, _event.enemy.GridPosY) );
	}
	
	public virtual void ProcessGameEvent( ThoughtBubbleDeathEvent _event )
	{
		bubble.Visible = true;
		SpriteBase sb = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber( 1029, 0.65f, 0.65f );
		bubble.SetConditionSprite( sb );
		bubble.SetOrientation( new GridPos(_event.player.GridPosX, _event.player.GridPosY), new GridPos(_event.enemy.GridPosX, _event.enemy.GridPosY) );
	}
	
	public virtual void ProcessGameEvent( ThoughtBubblePoisonEvent _event )
	{
		bubble.Visible = true;
		SpriteBase sb = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber( 1024, 0.65f, 0.65f );
		bubble.SetConditionSprite( sb );
		bubble.SetOrientation( new GridPos(_event.player.GridPosX, _event.player.GridPosY), new GridPos(_event.enemy.GridPosX, _event.enemy.GridPosY) );
	}
	
	public virtual void ProcessGameEvent( ThoughtBubbleManaBurnEvent _event )
	{
		bubble.Visible = true;
		SpriteBase sb = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber( 1032, 0.65f, 0.65f );
		bubble.SetConditionSprite( sb );
		bubble.SetOrientation( new GridPos(_event.player.GridPosX, _event.player.GridPosY), new GridPos(_event.enemy.GridPosX, _event.enemy.GridPosY) );
	}
	
	public virtual void ProcessGameEvent( ThoughtBubblePetrifyEvent _event )
	{
		bubble.Visible = true;
		SpriteBase sb = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber( 1031, 0.65f, 0.65f );
		bubble.SetConditionSprite( sb );
		bubble.SetOrientation( new GridPos(_event.player.GridPosX, _event.player.GridPosY), new GridPos(_event.enemy.GridPosX, _event.enemy.GridPosY) );
	}
	
	/// <summary>
	/// Weaken, lower-resist and corrosion all use the same sprite number, so they look the same.
	/// </summary>
	public virtual void ProcessGameEvent( ThoughtBubbleWeakenEvent _event )
	{
		bubble.Visible = true;
		SpriteBase sb = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber( 1027, 0.65f, 0.65f );
		bubble.SetConditionSprite( sb );
		bubble.SetOrientation( new GridPos(_event.player.GridPosX, _event.player.GridPosY), new GridPos(_event.enemy.GridPosX, _event.enemy.GridPosY) );
	}
	
	public virtual void ProcessGameEvent( ThoughtBubbleLowerResistEvent _event )
	{
		bubble.Visible = true;
		SpriteBase sb = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber( 1027, 0.65f, 0.65f );
		bubble.SetConditionSprite( sb );
		bubble.SetOrientation( new GridPos(_event.player.GridPosX, _event.player.GridPosY), new GridPos(_event.enemy.GridPosX, _event.enemy.GridPosY) );
	}
	
	public virtual void ProcessGameEvent( ThoughtBubbleCorrosionEvent _event )
	{
		bubble.Visible = true;
		SpriteBase sb = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber( 1027, 0.65f, 0.65f );
		bubble.SetConditionSprite( sb );
		bubble.SetOrientation( new GridPos(_event.player.GridPosX, _event.player.GridPosY), new GridPos(_event.enemy.GridPosX, _event.enemy.GridPosY) );
	}
	
	/// <summary>
	/// Unlike the other handlers, this one hides the bubble and also unregisters, so later
	/// condition events are not handled.
	/// </summary>
	public virtual void ProcessGameEvent( ThoughtBubbleRemoveEvent _event )
	{
		bubble.Visible = false;
		EventManager.RemoveHandler( this );
	}

	/// <summary>
	/// Pointing at the grid only hides the bubble; the handler stays registered and the next
	/// condition shows it again.
	/// </summary>
	public virtual void ProcessGameEvent( MouseOverGridEvent _event )
	{
		bubble.Visible = false;
	}
}
