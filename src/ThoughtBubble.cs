using UnityEngine;

/// <summary>
/// The player's thought bubble with an icon of the predicted outcome, turned toward the enemy.
/// </summary>
public class ThoughtBubble : DDGameObject {
	protected SpriteBase background;
	protected SpriteBase conditionSprite;

	public ThoughtBubble() : base() {}

	public static ThoughtBubble CreateNew() {
		ThoughtBubble bubble = new GameObject("ThoughtBubble").AddComponent<ThoughtBubble>();
		bubble.background = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/thoughtBubble", 30, 30, 1f, 1f);
		bubble.AddChild(bubble.background);
		bubble.background.LocalPosition = Vector3.zero;
		bubble.width = 1f;
		bubble.height = 1f;
		return bubble;
	}

	/// <summary>
	/// Replaces the icon, centred in the bubble.
	/// </summary>
	public void SetConditionSprite(SpriteBase _sprite) {
		if (conditionSprite != null) {
			RemoveChild(conditionSprite);
			conditionSprite.Destroy();
		}
		conditionSprite = _sprite;
		AddChild(conditionSprite);
		conditionSprite.LocalPosition = new Vector3((Width - conditionSprite.Width) / 2f, (Height - conditionSprite.Height) / 2f, -0.1f);
	}

	/// <summary>
	/// Puts the bubble on the enemy's side of the player: right or left, above or below.
	/// </summary>
	public void SetOrientation(GridPos _player, GridPos _enemy) {
		float x = _enemy.x >= _player.x ? 0.5f : 0.5f - Width;
		float y = _enemy.y >= _player.y ? 0.5f : 0.5f - Height;
		LocalPosition = new Vector3(x, y, LocalPosition.z);
	}
}
