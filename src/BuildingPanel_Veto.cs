using UnityEngine;
using System;

/// <summary>
/// The Bazaar card where shop items are vetoed from the dungeons.
/// </summary>
public class BuildingPanel_Veto : BuildingSubPanel_Base
{
	protected static BuildingPanel_Veto myPanel;

	// One button a shop item to drag onto a slot, and one line a veto slot: its button, the vetoed item's name and, for a filled slot, a button to clear it.
	protected System.Collections.Generic.List<DDGameObject>	rows = new System.Collections.Generic.List<DDGameObject>();
	// The veto slots' buttons, by slot index.
	public System.Collections.Generic.List<PrepOverlayButton>	slotButtons = new System.Collections.Generic.List<PrepOverlayButton>();

	public BuildingPanel_Veto()
	{
	}

	public static BuildingPanel_Veto CreateNew()
	{
		return ParkShared( ref myPanel );
	}

	/// <summary>
	/// Shared instance; each call rebinds the parent and rebuilds the card for its building.
	/// </summary>
	public static BuildingSubPanel_Base CreateNew( BuildingPanel_Base _parent )
	{
		return BindShared( ref myPanel, _parent );
	}

	protected override void PopulatePanel()
	{
		CreateTitle( "BuildingPanel_veto" );

		LayoutTitle( 1f );

		base.PopulatePanel();
	}

	public override void RefreshPanel()
	{
		base.RefreshPanel();
		ClearRows( rows );
		slotButtons.Clear();

		// The items the dungeon shops draw from, three a row as the locker lays out its loot.
		System.Collections.Generic.List<Type> shopTypes = new System.Collections.Generic.List<Type>();
		foreach( Type type in InfoCarrier.GetInfoCarrier().itemTier1 )
		{
			if( !shopTypes.Contains( type ) )
			{
				shopTypes.Add( type );
			}
		}
		float y = 0.3f;
		for( int i = 0; i < shopTypes.Count; i++ )
		{
			InventoryItem item = (InventoryItem)InstanceBuilder.Build( shopTypes[i] );
			PrepOverlayButton itemButton = PrepOverlayButton.CreateNew( PrepType.Prep );
			AddChild( itemButton );
			itemButton.ChangeOverlayIcon( item.SpriteNumber, item.HueShift );
			itemButton.transform.localPosition = new Vector3( baseWidth / ( Mathf.Min( 3, shopTypes.Count - i / 3 * 3 ) + 1f ) * ( i % 3 + 1 ) - itemButton.Width / 2f, i / 3 * ( itemButton.Height + 0.2f ) + 0.2f, -0.2f );
			itemButton.AddEvent( InputEventType.MouseDrag, typeof( DragLockerableItemEvent ), item, itemButton );
			itemButton.ToolTip = item.Name;
			rows.Add( itemButton );
			y = itemButton.transform.localPosition.y + itemButton.Height + 0.3f;
		}

		for( int i = KingdomManager.kingdom.VetoItems.Count - 1; i >= 0; i-- )
		{
			Type vetoed = KingdomManager.kingdom.VetoItems[i];
			PrepOverlayButton slotButton = PrepOverlayButton.CreateNew( PrepType.Prep );
			AddChild( slotButton );
			slotButton.transform.localPosition = new Vector3( 0.5f, y, -0.2f );
			slotButton.AddEvent( InputEventType.MouseDragRelease, typeof( DragVetoSlotReleaseEvent ), slotButton, this );
			rows.Add( slotButton );
			slotButtons.Insert( 0, slotButton );
			TextMeshBase itemText = TextMeshBase.CreateNew( "fonts/DDcalli_18", TextManager.DefaultTextColour );
			AddChild( itemText );
			itemText.Text = textManager.GetText( "EmptySlot_Name" );
			itemText.transform.localPosition = new Vector3( 1.7f, y + 0.8f, -0.15f );
			rows.Add( itemText );
			if( vetoed != null )
			{
				InventoryItem item = (InventoryItem)InstanceBuilder.Build( vetoed );
				itemText.Text = item.Name;
				slotButton.ChangeOverlayIcon( item.SpriteNumber, item.HueShift );
				PaperTextButton clearButton = PaperTextButton.CreateNew( 2.5f, 1f, textManager.GetText( "BuildingPanel_clear" ), 1 );
				AddChild( clearButton );
				clearButton.transform.localPosition = new Vector3( baseWidth - clearButton.Width - 0.5f, y, -0.15f );
				clearButton.AddEvent( InputEventType.MouseRelease, typeof( VetoClearConfirmEvent ), i, this );
				rows.Add( clearButton );
			}
			y += 1.2f;
		}
		LayoutTitle( y );
	}
}
