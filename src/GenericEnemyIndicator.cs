using UnityEngine;

/// <summary>
/// The mark on an unrevealed square where an enemy waits; it goes when the square is revealed or
/// the enemy leaves.
/// </summary>
public class GenericEnemyIndicator {
	protected GridLevel parentLevel;
	protected int gridPosX;
	protected int gridPosY;
	protected SpriteBase sprite;

	public GenericEnemyIndicator(GridLevel _parentLevel, int _gridPosX, int _gridPosY) {
		parentLevel = _parentLevel;
		gridPosX = _gridPosX;
		gridPosY = _gridPosY;
		sprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/enemyIndicator", 30, 30, 1f, 1f);
		sprite.transform.parent = _parentLevel.transform;
		sprite.transform.localPosition = new Vector3(_gridPosX, _gridPosY, -0.4f);
		EventManager.AddHandler(new GenericEnemyIndicatorRevealHandler(this));
	}

	public GridLevel ParentLevel {
		get { return parentLevel; }
	}

	public int GridPosX {
		get { return gridPosX; }
	}

	public int GridPosY {
		get { return gridPosY; }
	}

	public void Kill() {
		if (sprite != null) {
			sprite.Destroy();
			sprite = null;
		}
	}
}
