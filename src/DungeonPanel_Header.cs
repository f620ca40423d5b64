using UnityEngine;

/// <summary>
/// Building sub-panel showing the dungeon's name; a single shared instance is reused between openings.
/// </summary>
public class DungeonPanel_Header : BuildingSubPanel_Base
{
	protected TextMeshBase titleText;
	protected PaperTextButton helpButton;
	protected DungeonBuildingBase dungeon;
	protected bool showActions;

	private static DungeonPanel_Header myPanel;

	/// <summary>
	/// Only the first call builds the panel; it is parked at -100,-100 until a parent panel
	/// places and refreshes it.
	/// </summary>
	public static DungeonPanel_Header CreateNew()
	{
		return ParkShared(ref myPanel);
	}

	/// <summary>
	/// Points the shared card at _dungeon and fills it in; with _showActions it offers the help.
	/// </summary>
	public static DungeonPanel_Header CreateNew(DungeonBuildingBase _dungeon, bool _showActions)
	{
		CreateNew();
		myPanel.dungeon = _dungeon;
		myPanel.showActions = _showActions;
		myPanel.RefreshPanel();
		return myPanel;
	}

	protected override void PopulatePanel()
	{
		titleText = CreateTitleText("DungeonPanel_Header_title");

		helpButton = PaperTextButton.CreateNew(2f, 0.8f, textManager.GetText("DungeonPanel_Help"));
		AddChild(helpButton);

		base.PopulatePanel();
	}

	public override void RefreshPanel()
	{
		titleText.Text = dungeon.Name;
		titleText.transform.localPosition = new Vector3(0.5f, 0.3f + titleText.Height, -0.15f);

		// Without actions the help button sits behind the card.
		helpButton.ClearAllEvents();
		helpButton.transform.localPosition = new Vector3(Width - helpButton.Width - 0.3f, 0.2f, 5f);
		if (showActions)
		{
			helpButton.AddEvent(InputEventType.MouseRelease, typeof(UIShowBuildingHelpEvent), dungeon);
			helpButton.transform.localPosition = new Vector3(Width - helpButton.Width - 0.3f, 0.2f, -0.2f);
		}
		SetBackground(SpriteLoader.GetSpriteLoader().CreatePaperSprite(baseWidth, titleText.transform.localPosition.y + 0.3f, 1));
		base.RefreshPanel();
	}
}
