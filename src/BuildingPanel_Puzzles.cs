using UnityEngine;

/// <summary>
/// The Explorers' Guild card showing the puzzles and the pieces found.
/// </summary>
public class BuildingPanel_Puzzles : BuildingSubPanel_Base
{
	protected static BuildingPanel_Puzzles myPanel;

	// One line a puzzle piece: the dungeon it is found in and whether it is found yet.
	protected System.Collections.Generic.List<DDGameObject>	rows = new System.Collections.Generic.List<DDGameObject>();

	public BuildingPanel_Puzzles()
	{
	}

	public static BuildingPanel_Puzzles CreateNew()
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
		CreateTitle( "BuildingPanel_puzzles" );

		LayoutTitle( 1f );

		base.PopulatePanel();
	}

	public override void RefreshPanel()
	{
		base.RefreshPanel();
		ClearRows( rows );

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
