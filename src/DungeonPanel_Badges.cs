using System;
using UnityEngine;

/// <summary>
/// Building sub-panel showing the badges a run in the dungeon can earn; a single shared instance is reused between openings.
/// </summary>
public class DungeonPanel_Badges : BuildingSubPanel_Base
{
	protected TextMeshBase titleText;

	private static DungeonPanel_Badges myPanel;

	/// <summary>
	/// Only the first call builds the panel; it is parked at -100,-100 until a parent panel
	/// places and refreshes it.
	/// </summary>
	public static DungeonPanel_Badges CreateNew()
	{
		if (myPanel == null)
		{
			GameObject go = new GameObject();
			myPanel = (DungeonPanel_Badges)go.AddComponent(typeof(DungeonPanel_Badges));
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
		titleText.Text = textManager.GetText("DungeonPanel_Badges_title");
		titleText.Width = 5f;

		base.PopulatePanel();
	}

	public override void RefreshPanel()
	{
		throw new NotImplementedException("J23");
	}
}
