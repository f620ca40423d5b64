using UnityEngine;

/// <summary>
/// Building sub-panel showing the dungeon's description and how many runs were made in it; a single shared instance is reused between openings.
/// </summary>
public class DungeonPanel_Details : BuildingSubPanel_Base
{
	protected TextMeshBase titleText;
	protected TextMeshBase bodyText;
	protected DungeonBuildingBase dungeon;

	private static DungeonPanel_Details myPanel;

	/// <summary>
	/// Only the first call builds the panel; it is parked at -100,-100 until a parent panel
	/// places and refreshes it.
	/// </summary>
	public static DungeonPanel_Details CreateNew()
	{
		return ParkShared(ref myPanel);
	}

	/// <summary>
	/// Points the shared card at _dungeon and fills it in.
	/// </summary>
	public static DungeonPanel_Details CreateNew(DungeonBuildingBase _dungeon)
	{
		CreateNew();
		myPanel.dungeon = _dungeon;
		myPanel.RefreshPanel();
		return myPanel;
	}

	protected override void PopulatePanel()
	{
		titleText = CreateTitleText("DungeonPanel_Details_title");
		bodyText = CreateBodyText();

		base.PopulatePanel();
	}

	public override void RefreshPanel()
	{
		bodyText.Text = dungeon.Description + "\n" + textManager.GetText("DungeonPanel_Runs") + " " + dungeon.DungeonRuns.Count;
		LayoutBody(titleText, bodyText);
		base.RefreshPanel();
	}
}
