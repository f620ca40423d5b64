using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A dungeon on the main map. It owns the map button that picks it for the next run and keeps
/// the run records made in it. Each kind names its dungeon class and its map button.
/// </summary>
public class DungeonBuildingBase
{
	protected string			name;				// text key prefix: name + "_Name", name + "_ToolTip"
	protected string			layerButtonName;	// The ID of the LayerButton on the map this is attached to.
	protected Type				dungeonType;
	protected DungeonBuilderBase	dungeon;

	protected LayerPanelBase	parentPanel;
	protected ButtonBase		buildingButton;

	protected List<DungeonRunSaveData>	dungeonRuns;

	protected bool	glow;
	protected bool	shouldAnimate	= true;
	protected bool	demolished		= false;

	public DungeonBuildingBase()
	{
		// The startup screen's daily builds its dungeon with no kingdom map to sit on.
		parentPanel	= KingdomManager.interfaceManager != null ? KingdomManager.interfaceManager.MainMapPanel : null;
		dungeonRuns	= new List<DungeonRunSaveData>();
	}

	public string	Name			{ get{ return TextManager.getTextManager().GetText( name + "_Name" ); } }
	public ButtonBase	BuildingButton	{ get{ return buildingButton; } }
	public List<DungeonRunSaveData>	DungeonRuns	{ get{ return dungeonRuns; } }
	public bool		ShouldAnimate	{ get{ return shouldAnimate; } set{ shouldAnimate = value; } }

	public bool Glow
	{
		get{ return glow; }
		set
		{
			glow = value;
			if( buildingButton != null )
				buildingButton.SetGlow( glow );
		}
	}

	/// <summary>
	/// The dungeon class this building leads to.
	/// </summary>
	public Type DungeonType
	{
		get{ return dungeonType; }
	}

	/// <summary>
	/// One dungeon instance, built on first use and reused.
	/// </summary>
	public DungeonBuilderBase Dungeon
	{
		get
		{
			if( dungeon == null )
				dungeon = (DungeonBuilderBase)InstanceBuilder.Build( DungeonType );
			return dungeon;
		}
	}

	public virtual void SetupDungeon()
	{
		SetupButtons();
		SetStateOverlay( KingdomManager.kingdom.CurrentState );

		if( shouldAnimate && InfoCarrier.GetInfoCarrier().IsLoading == false && buildingButton != null )
		{
			EventManager.AddEvent( new AnimBuildingBuildEvent( 0f, parentPanel, layerButtonName, buildingButton.LocalPosition ) );
			EventManager.AddEvent( new AudioBuildingEvent( 0f ) );
		}
	}

	/// <summary>
	/// Takes the map button for this dungeon; clicking it picks the dungeon for the run. A button
	/// from an earlier call is replaced.
	/// </summary>
	public virtual void SetupButtons()
	{
		if( buildingButton != null )
			buildingButton.Destroy();

		buildingButton = parentPanel.LayerSet.GetButton( layerButtonName );
		buildingButton.gameObject.name = "LayerButton_" + layerButtonName;
		buildingButton.ToolTip = Name + "\n" + TextManager.getTextManager().GetText( name + "_ToolTip" );
		buildingButton.ToolTipHorizontalDock = ToolTipHDock.LeftIn;
		buildingButton.ToolTipVerticalDock = ToolTipVDock.Top;

		// A dungeon whose class is not in the game yet keeps its button but cannot be picked.
		if( dungeonType != null )
			buildingButton.AddEvent( InputEventType.MouseRelease, typeof( SetDungeonEvent ), Dungeon, Name, true );

		buildingButton.SetGlow( glow );
	}

	/// <summary>
	/// Dungeons can be picked only on the map; in every other state the button is shown disabled.
	/// </summary>
	public virtual void SetStateOverlay( KingdomState _state )
	{
		if( demolished || buildingButton == null )
			return;

		bool enabled = _state == KingdomState.Map && dungeonType != null;
		if( !enabled )
			buildingButton.LookDisabled();
		buildingButton.ButtonEnabled = enabled;
		buildingButton.MouseOut();
	}

	public virtual void ShowBuildingPanel( bool _dontToggle )
	{
		throw new NotImplementedException( "J23" );
	}

	public virtual void ShowHelpPanel()
	{
		throw new NotImplementedException( "J23" );
	}

	public virtual void Demolish()
	{
		demolished = true;
		if( buildingButton != null )
		{
			if( shouldAnimate && InfoCarrier.GetInfoCarrier().IsLoading == false )
				EventManager.AddEvent( new AnimBuildingDestroyEvent( 0f, parentPanel, layerButtonName, buildingButton.LocalPosition ) );
			buildingButton.Destroy();
			buildingButton = null;
		}
	}
}
