using System;
using UnityEngine;

/// <summary>
/// Building sub-panel showing the quest's description and limits; a single shared instance is reused between openings.
/// </summary>
public class QuestPanel_Details : BuildingSubPanel_Base
{
	protected TextMeshBase titleText;

	private static QuestPanel_Details myPanel;

	/// <summary>
	/// Only the first call builds the panel; it is parked at -100,-100 until a parent panel
	/// places and refreshes it.
	/// </summary>
	public static QuestPanel_Details CreateNew()
	{
		if (myPanel == null)
		{
			GameObject go = new GameObject();
			myPanel = (QuestPanel_Details)go.AddComponent(typeof(QuestPanel_Details));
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
		titleText.Text = textManager.GetText("QuestPanel_Details_title");
		titleText.Width = 5f;

		base.PopulatePanel();
	}

	public override void RefreshPanel()
	{
		throw new NotImplementedException("J25");
	}
}
