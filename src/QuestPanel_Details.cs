using UnityEngine;

/// <summary>
/// Building sub-panel showing the quest's description and limits; a single shared instance is reused between openings.
/// </summary>
public class QuestPanel_Details : BuildingSubPanel_Base
{
	protected TextMeshBase titleText;
	protected TextMeshBase descText;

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

		descText = TextMeshBase.CreateNew("fonts/Arial 24");
		AddChild(descText);
		descText.DefaultColor = new Color(0.24f, 0.12f, 0f);
		descText.Width = 8f;

		base.PopulatePanel();
	}

	/// <summary>
	/// Shows the quest chosen for the next run.
	/// </summary>
	public override void RefreshPanel()
	{
		QuestBase quest = InfoCarrier.GetInfoCarrier().ActiveQuest;
		descText.Text = quest == null ? string.Empty : quest.Description;
		descText.transform.localPosition = new Vector3(0.5f, 0.3f + descText.Height, -0.1f);
		titleText.transform.localPosition = new Vector3(0.5f, descText.transform.localPosition.y + 0.2f + titleText.Height, -0.1f);
		SetBackground(SpriteLoader.GetSpriteLoader().CreatePaperSprite(baseWidth, titleText.transform.localPosition.y + 0.3f, 1));
	}
}
