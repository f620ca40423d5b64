using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The kingdom scene's interface: the kingdom and map views, the run panels, popup panels with
/// their fade cover and the message queue. KingdomManager adds it to the "InterfaceManager" object.
/// </summary>
public class KingdomInterfaceManager : MonoBehaviour
{
	/// <summary>
	/// Names the states the interface shows differently.
	/// </summary>
	public static class StateEnum
	{
		public static readonly KingdomState map = KingdomState.Map;
	}

	public TextManager	textManager;

	protected LayerPanelBase	kingdomPanel;
	protected LayerPanelBase	mainMapPanel;
	protected BuildingPanel_Base	buildingPanel;
	protected MessagePanel		messagePanel;

	protected DailyLeaderboardOverallPanel	dailyLeaderboardPanel;
	protected DailyLeaderboardWeekdayPanel	weekdayLeaderboardPanel;
	protected DailyPreparationPanel			dailyPreparationPanel;

	protected SpriteBase	fadeCover;
	protected List<InfoPanelBase>	registeredPanels;
	protected Dictionary<string, InterfaceAnchor>	anchorList;
	private Queue<string>	messageQueue;

	public LayerPanelBase		KingdomPanel	{ get{ return kingdomPanel; } }
	public LayerPanelBase		MainMapPanel	{ get{ return mainMapPanel; } }
	public BuildingPanel_Base	BuildingPanel	{ get{ return buildingPanel; } set{ buildingPanel = value; } }
	public CurrentCharPanel		CharInfoPanel	{ get{ return CurrentCharPanel.CreateNew(); } }
	public SpriteBase			FadeCover		{ get{ return fadeCover; } }

	public DailyLeaderboardOverallPanel DailyLeaderboardPanel
	{
		get
		{
			if( dailyLeaderboardPanel == null )
				dailyLeaderboardPanel = DailyLeaderboardOverallPanel.CreateNew();
			return dailyLeaderboardPanel;
		}
	}

	public DailyLeaderboardWeekdayPanel WeekdayLeaderboardPanel
	{
		get
		{
			if( weekdayLeaderboardPanel == null )
				weekdayLeaderboardPanel = DailyLeaderboardWeekdayPanel.CreateNew();
			return weekdayLeaderboardPanel;
		}
	}

	public DailyPreparationPanel DailyPreparationPanel
	{
		get
		{
			if( dailyPreparationPanel == null )
				dailyPreparationPanel = DailyPreparationPanel.CreateNew();
			return dailyPreparationPanel;
		}
	}

	public void Awake()
	{
		textManager = TextManager.getTextManager();
		messageQueue = new Queue<string>();
		registeredPanels = new List<InfoPanelBase>();

		anchorList = new Dictionary<string, InterfaceAnchor>();
		// Anchors created before this manager existed wait in danglingAnchors.
		if( InterfaceAnchor.danglingAnchors != null )
		{
			for( int i = 0; i < InterfaceAnchor.danglingAnchors.Count; i++ )
			{
				AddInterfaceAnchor( InterfaceAnchor.danglingAnchors[i] );
			}
			InterfaceAnchor.danglingAnchors.Clear();
		}

		EventManager.AddHandler( new KingdomInterfaceHandler( this ) );
		EventManager.AddHandler( new ToggleGroupHandler() );
		EventManager.AddHandler( new MouseOverHandler() );
		// Buildings are built, upgraded and demolished through BuildingHandler; the kingdom
		// interface is where the buildings live, so it adds the handler unless one is already in.
		if( !EventManager.HandlerExists<BuildingHandler>() )
			EventManager.AddHandler( new BuildingHandler() );

		kingdomPanel = LayerPanelBase.CreateNew( "KingdomPanel", "Layersets/Kingdom" );
		mainMapPanel = LayerPanelBase.CreateNew( "MainMapPanel", "Layersets/MainMap" );
		ShowKingdom();
	}

	public void Update()
	{
		// The demo's kingdom has no menu: Esc asks whether the player is done (the upsell prompt).
		if( Input.GetKeyUp( KeyCode.Escape ) || Input.GetKeyUp( KeyCode.Menu ) )
			EventManager.AddEvent( InfoCarrier.GetInfoCarrier().DemoMode ? (GameEvent)new ConfirmUpsellEvent() : new UIShowMenuEvent() );

		// Only one message panel is shown at a time.
		if( messageQueue.Count >= 1 && messagePanel == null )
		{
			messagePanel = MessagePanel.CreateNew( messageQueue.Dequeue() );
			messagePanel.RefreshPanel();
			messagePanel.Visible = true;
		}
	}

	public void ShowKingdom()
	{
		kingdomPanel.Visible = true;
		mainMapPanel.Visible = false;
	}

	public void ShowMap()
	{
		kingdomPanel.Visible = false;
		mainMapPanel.Visible = true;
	}

	/// <summary>
	/// The run panel is set again to the kingdom's state, so Play is checked against the choices.
	/// </summary>
	public void RefreshPanels()
	{
		CharInfoPanel.setState( KingdomManager.kingdom.CurrentState );
		RefreshBuildingPanels();
	}

	/// <summary>
	/// Only the open building panel is refreshed; closed ones are rebuilt when next opened.
	/// </summary>
	public void RefreshBuildingPanels()
	{
		if( buildingPanel != null )
			buildingPanel.FullRefresh();
	}

	public void AddMessageToQueue( string _message )
	{
		messageQueue.Enqueue( _message );
	}

	/// <summary>
	/// A popup panel blocks the views behind it; the fade cover sits just behind the newest one.
	/// </summary>
	public void RegisterPanel( InfoPanelBase _panel )
	{
		if( !registeredPanels.Contains( _panel ) )
			registeredPanels.Add( _panel );

		if( fadeCover == null )
		{
			fadeCover = SpriteLoader.GetSpriteLoader().CreateSprite( "textures/Fog", 20, 20, 40f, 20f );
			fadeCover.name = "Fade Cover (KingdomInterfaceManager)";
			fadeCover.gameObject.AddComponent( typeof( BoxCollider ) );
			fadeCover.SetColor( new Color( 1f, 1f, 1f, 0.3f ) );
		}
		PlaceFadeCover();
	}

	public void UnregisterPanel( InfoPanelBase _panel )
	{
		registeredPanels.Remove( _panel );
		_panel.Registered = false;

		if( registeredPanels.Count == 0 )
		{
			if( fadeCover != null )
			{
				fadeCover.Destroy();
				fadeCover = null;
			}
		}
		else
		{
			PlaceFadeCover();
		}
	}

	/// <summary>
	/// Swaps the fade cover for a custom sprite at (_x, _y); only while a popup is registered.
	/// </summary>
	public void SetCustomFade( SpriteBase _customSprite, float _x, float _y )
	{
		if( fadeCover == null )
			return;

		fadeCover.Destroy();
		fadeCover = _customSprite;
		fadeCover.SetColor( new Color( 1f, 1f, 1f, 0.3f ) );
		fadeCover.gameObject.AddComponent( typeof( BoxCollider ) );
		fadeCover.transform.position = new Vector3( _x, _y, registeredPanels[registeredPanels.Count - 1].transform.position.z + 0.5f );
	}

	void PlaceFadeCover()
	{
		fadeCover.transform.position = new Vector3( -6f, 0f, registeredPanels[registeredPanels.Count - 1].transform.position.z + 0.5f );
	}

	public void AddInterfaceAnchor( InterfaceAnchor _anchor )
	{
		// The first anchor registered under a name wins.
		if( !anchorList.ContainsValue( _anchor ) && !anchorList.ContainsKey( _anchor.Name ) )
		{
			anchorList.Add( _anchor.Name, _anchor );
		}
	}

	public void RemoveInterfaceAnchor( InterfaceAnchor _anchor )
	{
		if( anchorList.ContainsValue( _anchor ) )
		{
			anchorList.Remove( _anchor.Name );
		}
	}
}
