using UnityEngine;
using System;

/// <summary>
/// The Bazaar card where shop items are vetoed from the dungeons.
/// </summary>
public class BuildingPanel_Veto : BuildingSubPanel_Base
{
	protected static BuildingPanel_Veto myPanel;

	protected SpriteBase	headerSprite;
	protected TextMeshBase	titleText;
	// One button a shop item to drag onto a slot, and one line a veto slot: its button, the vetoed item's name and, for a filled slot, a button to clear it.
	protected System.Collections.Generic.List<DDGameObject>	rows = new System.Collections.Generic.List<DDGameObject>();
	// The veto slots' buttons, by slot index.
	public System.Collections.Generic.List<PrepOverlayButton>	slotButtons = new System.Collections.Generic.List<PrepOverlayButton>();

	public BuildingPanel_Veto()
	{
	}

	public override void Update()
	{
		base.Update();

		//This is to avoid messy drawing of pixel fonts when text is changed
		if( stoppedMoving && !normalisedText )
		{
			normalisedText = true;
			titleText.NormalisePosition();
			headerSprite.NormalisePosition();
		}
	}

	public static BuildingPanel_Veto CreateNew()
	{
		if( myPanel == null )
		{
			GameObject go = new GameObject();
			myPanel = (BuildingPanel_Veto)go.AddComponent( typeof( BuildingPanel_Veto ) );
			myPanel.PopulatePanel();
		}
		myPanel.transform.localPosition = new Vector3( -100f, -100f, 0f );
		return myPanel;
	}

	/// <summary>
	/// Shared instance; each call rebinds the parent and rebuilds the card for its building.
	/// </summary>
	public static BuildingSubPanel_Base CreateNew( BuildingPanel_Base _parent )
	{
		if( myPanel == null )
		{
			GameObject go = new GameObject();
			myPanel = (BuildingPanel_Veto)go.AddComponent( typeof( BuildingPanel_Veto ) );
			myPanel.PopulatePanel();
		}
		myPanel.parentPanel = _parent;
		myPanel.DestroySidePanel();
		myPanel.RefreshPanel();
		return myPanel;
	}

	protected override void PopulatePanel()
	{
		headerSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber( 51207, 6.6666665f, 1.3f );
		AddChild( headerSprite );

		titleText = TextMeshBase.CreateNew( "fonts/PortCred_20" );
		titleText.DefaultColor = Color.black;
		AddChild( titleText );
		titleText.Text = textManager.GetText( "BuildingPanel_veto" );
		titleText.Width = 5f;

		LayoutTitle( 1f );

		base.PopulatePanel();
	}

	/// <summary>
	/// Puts the header above the contents and sizes the paper background to them.
	/// </summary>
	protected void LayoutTitle( float _contentTop )
	{
		headerSprite.transform.localPosition = new Vector3( Width / 2f - headerSprite.Width / 2f, _contentTop + 0.2f, -0.1f );
		titleText.transform.localPosition = new Vector3( Width / 2f - titleText.Width / 2f, headerSprite.transform.localPosition.y + headerSprite.Height - 0.23333333f, -0.15f );

		SpriteBase background = SpriteLoader.GetSpriteLoader().CreatePaperSprite( baseWidth, titleText.transform.localPosition.y + 0.3f, 1 );
		SetBackground( background );
	}

	public override void RefreshPanel()
	{
		base.RefreshPanel();
		foreach( DDGameObject row in rows )
		{
			RemoveChild( row );
			row.Destroy();
		}
		rows.Clear();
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
