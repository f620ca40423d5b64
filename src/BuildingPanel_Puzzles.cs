using UnityEngine;

/// <summary>
/// The Explorers' Guild card showing the puzzles and the pieces found.
/// </summary>
public class BuildingPanel_Puzzles : BuildingSubPanel_Base
{
	protected static BuildingPanel_Puzzles myPanel;

	protected SpriteBase	headerSprite;
	protected TextMeshBase	titleText;
	// One line a puzzle piece: the dungeon it is found in and whether it is found yet.
	protected System.Collections.Generic.List<TextMeshBase>	rows = new System.Collections.Generic.List<TextMeshBase>();

	public BuildingPanel_Puzzles()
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

	public static BuildingPanel_Puzzles CreateNew()
	{
		if( myPanel == null )
		{
			GameObject go = new GameObject();
			myPanel = (BuildingPanel_Puzzles)go.AddComponent( typeof( BuildingPanel_Puzzles ) );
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
			myPanel = (BuildingPanel_Puzzles)go.AddComponent( typeof( BuildingPanel_Puzzles ) );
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
		titleText.Text = textManager.GetText( "BuildingPanel_puzzles" );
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
		foreach( TextMeshBase row in rows )
		{
			RemoveChild( row );
			row.Destroy();
		}
		rows.Clear();

		float y = 0.3f;
		foreach( PuzzleBase puzzle in InfoCarrier.GetInfoCarrier().Puzzles )
		{
			puzzle.PollContents();
			foreach( PuzzleBase piece in puzzle.PuzzleList )
			{
				TextMeshBase pieceText = TextMeshBase.CreateNew( "fonts/DDcalli_18", TextManager.DefaultTextColour );
				AddChild( pieceText );
				pieceText.Text = piece.Dungeon.Name + ": " + textManager.GetText( piece.IsComplete ? "Puzzle_Found" : "Puzzle_NotFound" );
				pieceText.transform.localPosition = new Vector3( 0.5f, y + 0.8f, -0.15f );
				rows.Add( pieceText );
				y += 0.8f;
			}
		}
		LayoutTitle( y );
	}
}
