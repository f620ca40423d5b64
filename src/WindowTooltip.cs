using UnityEngine;

/// <summary>
/// A tooltip shown in a small window: a message with a picture. With _cloneImage the tooltip keeps
/// its own hidden copy of the picture, so later changes to the button's sprite do not reach it.
/// </summary>
public class WindowTooltip {
	public string message;
	public SpriteBase image;

	public WindowTooltip(string _message, SpriteBase _image) : this(_message, _image, false) {}

	public WindowTooltip(string _message, SpriteBase _image, bool _cloneImage) {
		message = _message;
		image = _image;
		if (_cloneImage && _image != null) {
			image = SpriteLoader.GetSpriteLoader().CloneSprite(_image, _image.Width, _image.Height);
			image.Visible = false;
		}
	}
}
