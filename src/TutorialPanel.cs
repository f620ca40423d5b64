/*
 * Builds a paper panel in the middle of the screen that lists the kingdom's tutorial dungeons
 * under an intro text, with an OK button that closes it. CreateNew makes the game object,
 * PopulatePanel creates the text and button, and then RefreshPanel fills them and lays them out;
 * RefreshPanel needs both children to exist first.
 */
using UnityEngine;

/// <summary>
/// The kingdom's tutorial panel: the tutorial dungeons on the map to play, on paper in the middle
/// of the screen, closed by its OK button.
/// </summary>
public class TutorialPanel : InfoPanelBase {
	protected TextMeshBase messageText;
	protected PaperTextButton okButton;

	public TutorialPanel() : base() {}

	public static TutorialPanel CreateNew(bool _fromMenu) {
		TutorialPanel panel = new GameObject("TutorialPanel").AddComponent<TutorialPanel>();
		panel.PopulatePanel();
		panel.RefreshPanel();
		return panel;
	}

	protected override void PopulatePanel() {
		messageText = TextMeshBase.CreateNew("fonts/DDcalli_18", TextManager.DefaultTextColour);
		messageText.Width = 12f;
		AddChild(messageText);
		okButton = PaperTextButton.CreateNew(3f, 1f, "OK", 0);
		okButton.AddEvent(InputEventType.MouseRelease, typeof(UIClosePanelEvent), this);
		AddChild(okButton);
	}

	public override void RefreshPanel() {
		string text = TextManager.getTextManager().GetText("KingdomTutorial_Panel");
		foreach (DungeonBuildingBase dungeon in KingdomManager.kingdom.Dungeons) {
			// Picks dungeons by class-name prefix, so any building class whose name starts with
			// Tutorial is listed, such as TutorialDungeon03_Building.
			if (dungeon.GetType().Name.StartsWith("Tutorial")) {
				text += "\n" + dungeon.Name;
			}
		}
		messageText.Text = text;
		// The paper is sized from the finished text and the button, so the text must be set first;
		// a text width of 12 gives paper 13.2 wide.
		SetBackground(SpriteLoader.GetSpriteLoader().CreateSmallPaperSprite(messageText.Width + 1.2f, messageText.Height + okButton.Height + 1.6f, 0));
		messageText.LocalPosition = new Vector3(0.6f, Height - 0.6f, -0.1f);
		okButton.LocalPosition = new Vector3((Width - okButton.Width) / 2f, 0.5f, -0.1f);
		MoveToCenterOfScreen(-15f);
		base.RefreshPanel();
	}
}
