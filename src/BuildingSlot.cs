using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// One preparation slot of a building. A plain BuildingSlot is an unbought placeholder that a
/// SlotPurchaseEvent replaces; OccupiedSlot and its kinds are what a player can prepare. A slot that
/// holds an item shows the item's sprite, name and description.
/// </summary>
public class BuildingSlot
{
	protected string		name			= "BuildingSlot";	// text key prefix: name + "_Name", name + "_ToolTip"
	protected int			cost;
	protected int			spriteNumber	= -1;
	protected float			hueShift;
	protected string		spritePath		= string.Empty;
	protected bool			removable		= true;
	protected InventoryItem	item;

	public bool	faded;

	public BuildingSlot()
	{
	}

	public virtual int Cost		{ get{ return cost; } }
	public bool Removable		{ get{ return removable; } }
	public InventoryItem Item	{ get{ return item; } set{ item = value; } }

	public virtual string ListText
	{
		get
		{
			if( item != null )
				return item.Name;
			return TextManager.getTextManager().GetText( name + "_Name" );
		}
	}

	public virtual string ToolTip
	{
		get
		{
			if( item != null )
				return item.Description;
			return TextManager.getTextManager().GetText( name + "_ToolTip" );
		}
	}

	public virtual int GetSpriteNumber()
	{
		if( item != null )
			return item.SpriteNumber;
		return spriteNumber;
	}

	public virtual float GetHueShift()
	{
		if( item != null )
			return item.HueShift;
		return hueShift;
	}

	/// <summary>
	/// An empty path means the sprite number is used instead.
	/// </summary>
	public virtual string GetSpritePath()
	{
		return spritePath;
	}

	/// <summary>
	/// Runs when the slot is clicked in its building. A placeholder holds nothing to prepare: it
	/// opens the building's purchase card, a buy button for each slot kind the building can take and
	/// has not bought, at that kind's cost (SlotPurchaseEvent puts the bought slot in its place),
	/// and a Cancel button, as the kingdom's other cards have, that closes it unbought; it stands
	/// under the middle of the view, so the seven gods of the Church fit on the screen.
	/// </summary>
	public virtual void Activate( BuildingBase _building, InfoPanelBase _panel )
	{
		List<ButtonBase> buttons = new List<ButtonBase>();
		foreach( Type slotType in _building.SlotTypes )
		{
			BuildingSlot slot = (BuildingSlot)InstanceBuilder.Build( slotType );
			PaperTextButton buy = PaperTextButton.CreateNew( 3.9f, 1f, slot.ListText + "\n" + slot.Cost, 1, "fonts/DDcalli_15" );
			buy.ButtonEnabled = KingdomManager.kingdom.Gold >= slot.Cost && !_building.Slots.Exists( s => s.GetType() == slotType );
			buy.AddEvent( InputEventType.MouseRelease, typeof( AddKingdomGoldEvent ), -slot.Cost );
			buy.AddEvent( InputEventType.MouseRelease, typeof( SlotPurchaseEvent ), _building.GetType(), slotType );
			buttons.Add( buy );
		}
		buttons.Add( PaperTextButton.CreateNew( 2.5f, 1f, TextManager.getTextManager().GetText( "Kingdom_cancel_button" ), 1 ) );
		_building.PurchasePanel = SpeechBubblePanel.CreateNew( ListText + "\n" + ToolTip, buttons, null, ImageAlign.left, new Vector2( Camera.main.transform.position.x, 3f ) );
	}

	/// <summary>
	/// Runs for each chosen preparation while the root dungeon generates its pickups. Slots with
	/// an effect on the dungeon override this.
	/// </summary>
	public virtual void PickupGeneration( DungeonBuilderBase _builder )
	{
	}

	/// <summary>
	/// Runs for each chosen preparation once the root dungeon's pickups are placed.
	/// </summary>
	public virtual void PostPlacementEffect( DungeonBuilderBase _builder )
	{
	}
}
