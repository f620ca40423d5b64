using UnityEngine;

/// <summary>
/// Building sub-panel showing the most badges a run in the dungeon has earned; a single shared instance is reused between openings.
/// </summary>
public class DungeonPanel_Badges : BuildingSubPanel_Base
{
	protected TextMeshBase titleText;
	protected TextMeshBase bodyText;
	protected DungeonBuildingBase dungeon;

	private static DungeonPanel_Badges myPanel;

	/// <summary>
	/// Only the first call builds the panel; it is parked at -100,-100 until a parent panel
	/// places and refreshes it.
	/// </summary>
	public static DungeonPanel_Badges CreateNew()
	{
		return ParkShared(ref myPanel);
	}

	/// <summary>
	/// Points the shared card at _dungeon and fills it in.
	/// </summary>
	public static DungeonPanel_Badges CreateNew(DungeonBuildingBase _dungeon)
	{
		CreateNew();
		myPanel.dungeon = _dungeon;
		myPanel.RefreshPanel();
		return myPanel;
	}

	protected override void PopulatePanel()
	{
		titleText = CreateTitleText("DungeonPanel_Badges_title");
		bodyText = CreateBodyText();

		base.PopulatePanel();
	}

	public override void RefreshPanel()
	{
		bodyText.Text = textManager.GetText("DungeonPanel_Badges_best") + " " + dungeon.BestBadges;
		LayoutBody(titleText, bodyText);
		base.RefreshPanel();
	}
}
