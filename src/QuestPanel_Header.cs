using UnityEngine;

/// <summary>
/// Building sub-panel showing the quest's name; a single shared instance is reused between openings.
/// </summary>
public class QuestPanel_Header : BuildingSubPanel_Base
{
	protected TextMeshBase titleText;

	private static QuestPanel_Header myPanel;

	/// <summary>
	/// Only the first call builds the panel; it is parked at -100,-100 until a parent panel
	/// places and refreshes it.
	/// </summary>
	public static QuestPanel_Header CreateNew()
	{
		return ParkShared(ref myPanel);
	}

	protected override void PopulatePanel()
	{
		titleText = CreateTitleText("QuestPanel_Header_title");

		base.PopulatePanel();
	}
}
