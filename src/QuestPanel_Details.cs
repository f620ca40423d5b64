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
		return ParkShared(ref myPanel);
	}

	protected override void PopulatePanel()
	{
		titleText = CreateTitleText("QuestPanel_Details_title");

		base.PopulatePanel();
	}
}
