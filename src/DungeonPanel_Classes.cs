using System;
using UnityEngine;

/// <summary>
/// Building sub-panel showing the classes that have won the dungeon; a single shared instance is reused between openings.
/// </summary>
public class DungeonPanel_Classes : BuildingSubPanel_Base
{
	protected TextMeshBase titleText;
	protected TextMeshBase bodyText;
	protected DungeonBuildingBase dungeon;

	private static DungeonPanel_Classes myPanel;

	/// <summary>
	/// Only the first call builds the panel; it is parked at -100,-100 until a parent panel
	/// places and refreshes it.
	/// </summary>
	public static DungeonPanel_Classes CreateNew()
	{
		return ParkShared(ref myPanel);
	}

	/// <summary>
	/// Points the shared card at _dungeon and fills it in.
	/// </summary>
	public static DungeonPanel_Classes CreateNew(DungeonBuildingBase _dungeon)
	{
		CreateNew();
		myPanel.dungeon = _dungeon;
		myPanel.RefreshPanel();
		return myPanel;
	}

	protected override void PopulatePanel()
	{
		titleText = CreateTitleText("DungeonPanel_Classes_title");
		bodyText = CreateBodyText();

		base.PopulatePanel();
	}

	public override void RefreshPanel()
	{
		string text = string.Empty;
		foreach (Type classType in dungeon.WinningClasses)
			text += ((PlayerClass)InstanceBuilder.Build(classType)).Name + "\n";
		bodyText.Text = text.TrimEnd('\n');
		LayoutBody(titleText, bodyText);
		base.RefreshPanel();
	}
}
