using UnityEngine;

/// <summary>
/// The Goat Glade card listing its goat quests.
/// </summary>
public class BuildingPanel_GoatQuests : BuildingSubPanel_Base
{
	protected static BuildingPanel_GoatQuests myPanel;

	protected TextMeshBase	descText;

	public BuildingPanel_GoatQuests()
	{
	}

	public static BuildingPanel_GoatQuests CreateNew()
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
		CreateTitle( "BuildingPanel_goatQuests" );

		descText = CreateBodyText();

		LayoutTitle( 1f );

		base.PopulatePanel();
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
