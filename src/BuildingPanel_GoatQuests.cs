using UnityEngine;

/// <summary>
/// The Goat Glade card listing its goat quests.
/// </summary>
public class BuildingPanel_GoatQuests : BuildingSubPanel_Base
{
	protected static BuildingPanel_GoatQuests myPanel;

	protected SpriteBase	headerSprite;
	protected TextMeshBase	titleText;
	protected TextMeshBase	descText;

	public BuildingPanel_GoatQuests()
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

	public static BuildingPanel_GoatQuests CreateNew()
	{
		if( myPanel == null )
		{
			GameObject go = new GameObject();
			myPanel = (BuildingPanel_GoatQuests)go.AddComponent( typeof( BuildingPanel_GoatQuests ) );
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
			myPanel = (BuildingPanel_GoatQuests)go.AddComponent( typeof( BuildingPanel_GoatQuests ) );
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
		titleText.Text = textManager.GetText( "BuildingPanel_goatQuests" );
		titleText.Width = 5f;

		descText = TextMeshBase.CreateNew( "fonts/Arial 24" );
		descText.DefaultColor = new Color( 0.24f, 0.12f, 0f );
		AddChild( descText );
		descText.Width = 8f;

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
	/// The glade's quest with its description, or that it is complete.
	/// </summary>
	public override void RefreshPanel()
	{
		base.RefreshPanel();

		QuestBase quest = new TripleQuest01();
		descText.Text = quest.Name + "\n" + ( KingdomManager.questManager.CompleteQuests.Contains( typeof( TripleQuest01 ) ) ? textManager.GetText( "Quest_Complete" ) : quest.Description );
		descText.transform.localPosition = new Vector3( Width / 2f - descText.Width / 2f, 0.3f + descText.Height, -0.1f );

		LayoutTitle( descText.transform.localPosition.y );
	}
}
