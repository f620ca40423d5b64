/*
 * A toast page with text and an image above it, laid out through the base Setup.
 */
using UnityEngine;

public class ToastInfoImagePanel : ToastInfoPanelBase {
	public ToastInfoImagePanel() : base() {}

	public static ToastInfoImagePanel CreateNew(string _text, SpriteBase _image) {
		ToastInfoImagePanel panel = new GameObject("ToastInfoImagePanel").AddComponent<ToastInfoImagePanel>();
		panel.Setup(_text, _image);
		return panel;
	}
}
