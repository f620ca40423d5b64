using UnityEngine;

/// <summary>
/// Building sub-panel showing the running quests played in the dungeon; a single shared instance is reused between openings.
/// </summary>
public class DungeonPanel_Quests : BuildingSubPanel_Base
{
	protected TextMeshBase titleText;
	protected TextMeshBase bodyText;
	protected DungeonBuildingBase dungeon;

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

	/// <summary>
	/// Points the shared card at _dungeon and fills it in.
	/// </summary>
	public static DungeonPanel_Quests CreateNew(DungeonBuildingBase _dungeon)
	{
		CreateNew();
		myPanel.dungeon = _dungeon;
		myPanel.RefreshPanel();
		return myPanel;
	}

	protected override void PopulatePanel()
	{
		titleText = TextMeshBase.CreateNew("fonts/PortCred_20");
		AddChild(titleText);
		titleText.DefaultColor = Color.black;
		titleText.Text = textManager.GetText("DungeonPanel_Quests_title");
		titleText.Width = 5f;

		bodyText = TextMeshBase.CreateNew("fonts/Arial 24");
		AddChild(bodyText);
		bodyText.DefaultColor = new Color(0.24f, 0.12f, 0f);
		bodyText.Width = 8f;

		base.PopulatePanel();
	}

	public override void RefreshPanel()
	{
		string text = string.Empty;
		foreach (QuestBase quest in dungeon.Quests)
			text += quest.Name + "\n";
		bodyText.Text = text.TrimEnd('\n');
		bodyText.transform.localPosition = new Vector3(0.5f, 0.3f + bodyText.Height, -0.1f);
		titleText.transform.localPosition = new Vector3(Width / 2f - titleText.Width / 2f, bodyText.transform.localPosition.y + titleText.Height + 0.2f, -0.15f);
		SetBackground(SpriteLoader.GetSpriteLoader().CreatePaperSprite(baseWidth, titleText.transform.localPosition.y + 0.3f, 1));
		base.RefreshPanel();
	}
}
