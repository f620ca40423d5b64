using System;
using UnityEngine;

/// <summary>
/// Building sub-panel showing the quests that can be played in the dungeon; a single shared instance is reused between openings.
/// </summary>
public class DungeonPanel_Quests : BuildingSubPanel_Base
{
	protected TextMeshBase titleText;

	private static DungeonPanel_Quests myPanel;

	/// <summary>
	/// Only the first call builds the panel; it is parked at -100,-100 until a parent panel
	/// places and refreshes it.
	/// </summary>
	public static DungeonPanel_Quests CreateNew()
	{
		if (myPanel == null)
		{
			GameObject go = new GameObject();
			myPanel = (DungeonPanel_Quests)go.AddComponent(typeof(DungeonPanel_Quests));
			myPanel.PopulatePanel();
		}
		myPanel.transform.localPosition = new Vector3(-100, -100, 0);
		return myPanel;
	}

	protected override void PopulatePanel()
	{
		titleText = TextMeshBase.CreateNew("fonts/PortCred_20");
		AddChild(titleText);
		titleText.DefaultColor = Color.black;
		titleText.Text = textManager.GetText("DungeonPanel_Quests_title");
		titleText.Width = 5f;

		base.PopulatePanel();
	}

	public override void RefreshPanel()
	{
		throw new NotImplementedException("J23");
	}
}
