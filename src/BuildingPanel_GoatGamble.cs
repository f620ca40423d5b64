using UnityEngine;

/// <summary>
/// The Goat Glade card with its gamble, open after TripleQuest01.
/// </summary>
public class BuildingPanel_GoatGamble : BuildingSubPanel_Base
{
	protected static BuildingPanel_GoatGamble myPanel;


	public BuildingPanel_GoatGamble()
	{
	}

	public static BuildingPanel_GoatGamble CreateNew()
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
		CreateTitle( "BuildingPanel_goatGamble" );

		LayoutTitle( 1f );

		base.PopulatePanel();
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
