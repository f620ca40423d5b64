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
	protected List<BuildingSubPanel_Base>	panels;			// the info cards shown for this dungeon

	protected bool	glow;
	protected bool	shouldAnimate	= true;
	protected bool	demolished		= false;

	public DungeonBuildingBase()
	{
		// The startup screen's daily builds its dungeon with no kingdom map to sit on.
		parentPanel	= KingdomManager.interfaceManager != null ? KingdomManager.interfaceManager.MainMapPanel : null;
		dungeonRuns	= new List<DungeonRunSaveData>();
		panels		= new List<BuildingSubPanel_Base>();
	}

	public string	Name			{ get{ return TextManager.getTextManager().GetText( name + "_Name" ); } }
	public string	Description		{ get{ return TextManager.getTextManager().GetText( name + "_ToolTip" ); } }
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
	/// The most badges one run here has earned.
	/// </summary>
	public int BestBadges
	{
		get
		{
			int best = 0;
			foreach( DungeonRunSaveData run in dungeonRuns )
				best = Mathf.Max( best, run.Badges );
			return best;
		}
	}

	/// <summary>
	/// The classes that have won a run here, each once.
	/// </summary>
	public List<Type> WinningClasses
	{
		get
		{
			List<Type> classes = new List<Type>();
			foreach( DungeonRunSaveData run in dungeonRuns )
				if( run.Victory && run.Class != null && !classes.Contains( run.Class.Type ) )
					classes.Add( run.Class.Type );
			return classes;
		}
	}

	/// <summary>
	/// The running quests played in this dungeon.
	/// </summary>
	public List<QuestBase> Quests
	{
		get
		{
			List<QuestBase> quests = new List<QuestBase>();
			foreach( QuestBase quest in KingdomManager.questManager.CurrentQuests )
				if( quest.Dungeon == dungeonType )
					quests.Add( quest );
			return quests;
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
		// Toggled on, the button opens the dungeon's info cards with their actions; toggled off, it closes them.
		((ToggleButton)buildingButton).AddEvent( MouseEventToggles.toggledOn, typeof( ShowDungeonInfoEvent ), this, true, false );
		((ToggleButton)buildingButton).AddEvent( MouseEventToggles.toggledOff, typeof( HideExtraInfoEvent ) );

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

	/// <summary>
	/// Stacks the dungeon's info cards down from the top, left of the run panel: its name, its
	/// details, then the badges, classes and quests it has. The cards are shared between dungeons.
	/// </summary>
	public virtual void ShowBuildingPanel( bool _showActions )
	{
		HideBuildingPanel();
		panels.Add( DungeonPanel_Header.CreateNew( this, _showActions ) );
		panels.Add( DungeonPanel_Details.CreateNew( this ) );
		if( BestBadges > 0 )
			panels.Add( DungeonPanel_Badges.CreateNew( this ) );
		if( WinningClasses.Count > 0 )
			panels.Add( DungeonPanel_Classes.CreateNew( this ) );
		if( Quests.Count > 0 )
			panels.Add( DungeonPanel_Quests.CreateNew( this ) );

		float y = 19.5f;
		foreach( BuildingSubPanel_Base panel in panels )
		{
			y -= panel.Height;
			panel.TargetY = y;
			panel.transform.position = new Vector3( KingdomManager.interfaceManager.CharInfoPanel.transform.position.x - panel.Width - 0.3f, y, -1f );
			y -= 0.2f;
		}
	}

	public virtual void HideBuildingPanel()
	{
		foreach( BuildingSubPanel_Base panel in panels )
			panel.Destroy();
		panels.Clear();
	}

	/// <summary>
	/// The help tells what the dungeon's map button tells.
	/// </summary>
	public virtual void ShowHelpPanel()
	{
		EventManager.AddEvent( new UIShowMessageEvent( Name + "\n\n" + Description ) );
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
