using UnityEngine;

/// <summary>
/// Building sub-panel showing the quest's reward; a single shared instance is reused between openings.
/// </summary>
public class QuestPanel_Reward : BuildingSubPanel_Base
{
	protected TextMeshBase titleText;

	private static QuestPanel_Reward myPanel;

	/// <summary>
	/// Only the first call builds the panel; it is parked at -100,-100 until a parent panel
	/// places and refreshes it.
	/// </summary>
	public static QuestPanel_Reward CreateNew()
	{
		return ParkShared(ref myPanel);
	}

	protected override void PopulatePanel()
	{
		titleText = CreateTitleText("QuestPanel_Reward_title");

		base.PopulatePanel();
	}
}
