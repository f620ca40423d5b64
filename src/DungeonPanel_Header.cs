using System;
using UnityEngine;

/// <summary>
/// Building sub-panel showing the dungeon's name; a single shared instance is reused between openings.
/// </summary>
public class DungeonPanel_Header : BuildingSubPanel_Base
{
	protected TextMeshBase titleText;

	private static DungeonPanel_Header myPanel;

	/// <summary>
	/// Only the first call builds the panel; it is parked at -100,-100 until a parent panel
	/// places and refreshes it.
	/// </summary>
	public static DungeonPanel_Header CreateNew()
	{
		if (myPanel == null)
		{
			GameObject go = new GameObject();
			myPanel = (DungeonPanel_Header)go.AddComponent(typeof(DungeonPanel_Header));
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
		titleText.Text = textManager.GetText("DungeonPanel_Header_title");
		titleText.Width = 5f;

		base.PopulatePanel();
	}

	public override void RefreshPanel()
	{
		throw new NotImplementedException("J23");
	}
}
