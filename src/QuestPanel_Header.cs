using UnityEngine;

/// <summary>
/// Building sub-panel showing the quest's name; a single shared instance is reused between openings.
/// </summary>
public class QuestPanel_Header : BuildingSubPanel_Base
{
	protected TextMeshBase titleText;
	protected TextMeshBase descText;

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
		descText = CreateBodyText();

		base.PopulatePanel();
	}

	/// <summary>
	/// Shows the quest chosen for the next run.
	/// </summary>
	public override void RefreshPanel()
	{
		QuestBase quest = InfoCarrier.GetInfoCarrier().ActiveQuest;
		descText.Text = quest == null ? textManager.GetText("AdvPerm_NoQuest") : quest.Name;
		descText.transform.localPosition = new Vector3(0.5f, 0.3f + descText.Height, -0.1f);
		titleText.transform.localPosition = new Vector3(0.5f, descText.transform.localPosition.y + 0.2f + titleText.Height, -0.1f);
		SetBackground(SpriteLoader.GetSpriteLoader().CreatePaperSprite(baseWidth, titleText.transform.localPosition.y + 0.3f, 1));
	}
}
