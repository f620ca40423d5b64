using UnityEngine;

/// <summary>
/// One texture cut into equal frames, numbered row by row from the top left. A sprite number is
/// the sheet's number (a multiple of 1024) plus the frame index.
/// </summary>
public class SpriteSheet {
	protected string textureName;
	protected int textureWidth;
	protected int textureHeight;
	protected int frameWidth;
	protected int frameHeight;

	public SpriteSheet(string _textureName, int _textureWidth, int _textureHeight, int _frameWidth, int _frameHeight) {
		textureName = _textureName;
		textureWidth = _textureWidth;
		textureHeight = _textureHeight;
		frameWidth = _frameWidth;
		frameHeight = _frameHeight;
	}

	public string TextureName {
		get { return textureName; }
	}

	/// <summary>
	/// The pixel rectangle of a frame: x,y the bottom left corner and z,w the top right.
	/// </summary>
	public Vector4 GetFrameRect(int _index) {
		int columns = Mathf.Max(1, textureWidth / frameWidth);
		int x = (_index % columns) * frameWidth;
		int top = (_index / columns) * frameHeight;
		int y = textureHeight - top - frameHeight;
		return new Vector4(x, y, x + frameWidth, y + frameHeight);
	}

	/// <summary>
	/// Points the sprite's UVs at a frame of this sheet. The sprite must already use this sheet's
	/// texture (SpriteBase.ChangeSpriteTo sets it first).
	/// </summary>
	public void ChangeSpriteTo(SpriteBase _sprite, int _index) {
		_sprite.textureWidth = textureWidth;
		_sprite.textureHeight = textureHeight;
		_sprite.SetUVs(GetFrameRect(_index));
	}
}
