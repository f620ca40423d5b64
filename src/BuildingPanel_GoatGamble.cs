using UnityEngine;

/// <summary>
/// The Goat Glade card with its gamble, open after TripleQuest01.
/// </summary>
public class BuildingPanel_GoatGamble : BuildingSubPanel_Base
{
	protected static BuildingPanel_GoatGamble myPanel;

	protected SpriteBase	headerSprite;
	protected TextMeshBase	titleText;

	public BuildingPanel_GoatGamble()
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

	public static BuildingPanel_GoatGamble CreateNew()
	{
		if( myPanel == null )
		{
			GameObject go = new GameObject();
			myPanel = (BuildingPanel_GoatGamble)go.AddComponent( typeof( BuildingPanel_GoatGamble ) );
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
			myPanel = (BuildingPanel_GoatGamble)go.AddComponent( typeof( BuildingPanel_GoatGamble ) );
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
		titleText.Text = textManager.GetText( "BuildingPanel_goatGamble" );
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

	/// <summary>
	/// The card is its header alone: nothing in the kingdom names what the gamble offers.
	/// </summary>
	public override void RefreshPanel()
	{
		base.RefreshPanel();
		LayoutTitle( 1f );
	}
}
