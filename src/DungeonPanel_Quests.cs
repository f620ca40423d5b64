using UnityEngine;

/// <summary>
/// Building sub-panel showing the running quests played in the dungeon; a single shared instance is reused between openings.
/// </summary>
public class DungeonPanel_Quests : BuildingSubPanel_Base
{
	protected TextMeshBase titleText;
	protected TextMeshBase bodyText;
	protected DungeonBuildingBase dungeon;

	private static DungeonPanel_Quests myPanel;

	/// <summary>
	/// Only the first call builds the panel; it is parked at -100,-100 until a parent panel
	/// places and refreshes it.
	/// </summary>
	public static DungeonPanel_Quests CreateNew()
	{
		return ParkShared(ref myPanel);
	}

	/// <summary>
	/// Points the shared card at _dungeon and fills it in.
	/// </summary>
	public static DungeonPanel_Quests CreateNew(DungeonBuildingBase _dungeon)
	{
		CreateNew();
		myPanel.dungeon = _dungeon;
		myPanel.RefreshPanel();
		return myPanel;
	}

	protected override void PopulatePanel()
	{
		titleText = CreateTitleText("DungeonPanel_Quests_title");
		bodyText = CreateBodyText();

		base.PopulatePanel();
	}

	public override void RefreshPanel()
	{
		string text = string.Empty;
		foreach (QuestBase quest in dungeon.Quests)
			text += quest.Name + "\n";
		bodyText.Text = text.TrimEnd('\n');
		LayoutBody(titleText, bodyText);
		base.RefreshPanel();
	}
}
