using UnityEngine;

/// <summary>
/// One sliding card of a building's panel. BuildingPanel_Base stacks the cards and sets each
/// card's TargetY; Update slides the card there. Clicking a card brings it to the front.
/// </summary>
public class BuildingSubPanel_Base : InfoPanelBase
{
	protected BuildingPanel_Base		parentPanel;
	protected BuildingSubPanel_Base		nextPanel;
	protected BuildingSubPanel_Base		previousPanel;
	protected InfoPanelBase				sidePanel;

	protected float	baseWidth		= 9f;
	protected float	targetY;
	protected float	slideSpeed		= 30f;	// units a second
	protected bool	stoppedMoving	= true;
	protected bool	normalisedText	= false;

	// The header sprite and title CreateTitle makes; cards that build their own title leave them null.
	protected SpriteBase	cardHeaderSprite;
	protected TextMeshBase	cardTitleText;

	public BuildingPanel_Base		ParentPanel		{ get{ return parentPanel; } set{ parentPanel = value; } }
	public BuildingSubPanel_Base	NextPanel		{ get{ return nextPanel; } set{ nextPanel = value; } }
	public BuildingSubPanel_Base	PreviousPanel	{ get{ return previousPanel; } set{ previousPanel = value; } }
	public float					TargetY			{ get{ return targetY; } set{ targetY = value; } }

	/// <summary>
	/// A detail panel opened beside this card; it closes with the card.
	/// </summary>
	public InfoPanelBase			SidePanel		{ get{ return sidePanel; } set{ sidePanel = value; } }

	protected override void SetupDDGameObject()
	{
		base.SetupDDGameObject();
		Width = baseWidth;
	}

	/// <summary>
	/// Subclasses build their contents first and call this last: it gives the card a collider
	/// the size of its background and sends the collider's mouse input to the card.
	/// </summary>
	protected override void PopulatePanel()
	{
		base.PopulatePanel();

		BoxCollider box = gameObject.GetComponent<BoxCollider>();
		if( box == null )
			box = gameObject.AddComponent<BoxCollider>();
		box.size = new Vector3( Width, Height, 0.1f );
		box.center = new Vector3( Width / 2f, Height / 2f, 0.5f );

		BuildingPanel_Attach attach = gameObject.GetComponent<BuildingPanel_Attach>();
		if( attach == null )
			attach = gameObject.AddComponent<BuildingPanel_Attach>();
		attach.Panel = this;
	}

	/// <summary>
	/// Slides toward TargetY. stoppedMoving turns true on the frame the card arrives; any move
	/// clears normalisedText so the title and subclasses snap their text to pixels again once it settles.
	/// </summary>
	public override void Update()
	{
		base.Update();

		Vector3 pos = transform.localPosition;
		if( pos.y == targetY )
		{
			stoppedMoving = true;

			//This is to avoid messy drawing of pixel fonts when text is changed
			if( !normalisedText && cardTitleText != null )
			{
				normalisedText = true;
				cardTitleText.NormalisePosition();
				cardHeaderSprite.NormalisePosition();
			}
			return;
		}

		stoppedMoving	= false;
		normalisedText	= false;

		float step = slideSpeed * Time.deltaTime;
		if( Mathf.Abs( targetY - pos.y ) <= step )
			pos.y = targetY;
		else
			pos.y += Mathf.Sign( targetY - pos.y ) * step;
		transform.localPosition = pos;
	}

	/// <summary>
	/// Builds the card's one shared instance the first time; _panel is the card's own static field.
	/// </summary>
	protected static T GetShared<T>( ref T _panel ) where T : BuildingSubPanel_Base
	{
		if( _panel == null )
		{
			GameObject go = new GameObject();
			_panel = (T)go.AddComponent( typeof( T ) );
			_panel.PopulatePanel();
		}
		return _panel;
	}

	/// <summary>
	/// The shared card, parked at -100,-100 until a parent panel places and refreshes it.
	/// </summary>
	protected static T ParkShared<T>( ref T _panel ) where T : BuildingSubPanel_Base
	{
		GetShared( ref _panel ).transform.localPosition = new Vector3( -100f, -100f, 0f );
		return _panel;
	}

	/// <summary>
	/// The shared card, rebound to _parent and rebuilt for its building.
	/// </summary>
	protected static T BindShared<T>( ref T _panel, BuildingPanel_Base _parent ) where T : BuildingSubPanel_Base
	{
		GetShared( ref _panel ).parentPanel = _parent;
		_panel.DestroySidePanel();
		_panel.RefreshPanel();
		return _panel;
	}

	/// <summary>
	/// Makes the card's black title, showing the text under _key.
	/// </summary>
	protected TextMeshBase CreateTitleText( string _key )
	{
		TextMeshBase title = TextMeshBase.CreateNew( "fonts/PortCred_20" );
		title.DefaultColor = Color.black;
		AddChild( title );
		title.Text = textManager.GetText( _key );
		title.Width = 5f;
		return title;
	}

	/// <summary>
	/// Makes the card's brown body text, eight units wide.
	/// </summary>
	protected TextMeshBase CreateBodyText()
	{
		TextMeshBase body = TextMeshBase.CreateNew( "fonts/Arial 24" );
		body.DefaultColor = new Color( 0.24f, 0.12f, 0f );
		AddChild( body );
		body.Width = 8f;
		return body;
	}

	/// <summary>
	/// Makes the header sprite with the title under _key on it; LayoutTitle places them.
	/// </summary>
	protected void CreateTitle( string _key )
	{
		cardHeaderSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber( 51207, 6.6666665f, 1.3f );
		AddChild( cardHeaderSprite );
		cardTitleText = CreateTitleText( _key );
	}

	/// <summary>
	/// Puts the header above the contents and sizes the paper background to them.
	/// </summary>
	protected void LayoutTitle( float _contentTop )
	{
		cardHeaderSprite.transform.localPosition = new Vector3( Width / 2f - cardHeaderSprite.Width / 2f, _contentTop + 0.2f, -0.1f );
		cardTitleText.transform.localPosition = new Vector3( Width / 2f - cardTitleText.Width / 2f, cardHeaderSprite.transform.localPosition.y + cardHeaderSprite.Height - 0.23333333f, -0.15f );

		SpriteBase background = SpriteLoader.GetSpriteLoader().CreatePaperSprite( baseWidth, cardTitleText.transform.localPosition.y + 0.3f, 1 );
		SetBackground( background );
	}

	/// <summary>
	/// Puts _body at the foot of the card and _title centred above it, and sizes the paper background to them.
	/// </summary>
	protected void LayoutBody( TextMeshBase _title, TextMeshBase _body )
	{
		_body.transform.localPosition = new Vector3( 0.5f, 0.3f + _body.Height, -0.1f );
		_title.transform.localPosition = new Vector3( Width / 2f - _title.Width / 2f, _body.transform.localPosition.y + _title.Height + 0.2f, -0.15f );
		SetBackground( SpriteLoader.GetSpriteLoader().CreatePaperSprite( baseWidth, _title.transform.localPosition.y + 0.3f, 1 ) );
	}

	/// <summary>
	/// Takes a card's rows of contents off it and destroys them, before it builds them anew.
	/// </summary>
	protected void ClearRows( System.Collections.Generic.List<DDGameObject> _rows )
	{
		foreach( DDGameObject row in _rows )
		{
			RemoveChild( row );
			row.Destroy();
		}
		_rows.Clear();
	}

	public virtual void OnMouseClick()
	{
		if( parentPanel != null )
			EventManager.AddEvent( new UIFocusBuildingPanelEvent( parentPanel, this ) );
	}

	public virtual void OnMouseDrag()
	{
		OnMouseClick();
	}

	/// <summary>
	/// A hook for cards that react to the pointer entering them; the plain card does not.
	/// </summary>
	public virtual void OnMouseOver()
	{
	}

	public void DestroySidePanel()
	{
		if( sidePanel != null )
		{
			sidePanel.Destroy();
			sidePanel = null;
		}
	}

	/// <summary>
	/// A card is one shared instance reused between openings, so it is put aside rather than
	/// destroyed: the panel that rebuilds its cards in the same frame gets it back whole.
	/// </summary>
	public override void Destroy()
	{
		DestroySidePanel();
		transform.parent = null;
		transform.position = new Vector3( -100f, -100f, 0f );
	}
}
