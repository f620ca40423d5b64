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
	/// clears normalisedText so subclasses snap their text to pixels again once it settles.
	/// </summary>
	public override void Update()
	{
		base.Update();

		Vector3 pos = transform.localPosition;
		if( pos.y == targetY )
		{
			stoppedMoving = true;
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
