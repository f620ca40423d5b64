using UnityEngine;

/// <summary>
/// The advisor's pointing hand in the tutorial dungeon.
/// </summary>
public class AdvisorHandDungeonPanel : DDGameObject {
	public AdvisorHandDungeonPanel() : base() {}

	/// <summary>
	/// Points at _pointsTo on the current level, or at the screen point _pointsTo on the panel
	/// stack when attached to the current panel; a left hand is the right one mirrored.
	/// </summary>
	public static AdvisorHandDungeonPanel CreateNew(Vector3 _pointsTo, AdvisorHandAppearanceEnum _pointsIn, bool _attachToCurrentPanel) {
		AdvisorHandDungeonPanel hand = new GameObject("AdvisorHandDungeonPanel").AddComponent<AdvisorHandDungeonPanel>();
		SpriteBase sprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/AdvisorHand", new Vector4(0f, 0f, 32f, 32f), 1f, 1f);
		hand.AddChild(sprite);
		if (_pointsIn == AdvisorHandAppearanceEnum.left) {
			hand.transform.localScale = new Vector3(-1f, 1f, 1f);
		}
		if (_attachToCurrentPanel) {
			GameManager.interfaceManager.PanelStack.AddChild(hand);
			hand.transform.position = new Vector3(_pointsTo.x, _pointsTo.y, hand.transform.position.z - 1f);
		}
		else {
			GameManager.gridManager.CurrentGrid.AddChild(hand);
			hand.transform.localPosition = new Vector3(_pointsTo.x, _pointsTo.y, -1f);
		}
		return hand;
	}
}
