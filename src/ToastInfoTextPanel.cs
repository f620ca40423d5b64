/*
 * A text-only toast page; CreateNew builds its object and lays it out with no image.
 */
using UnityEngine;

public class ToastInfoTextPanel : ToastInfoPanelBase {
	public ToastInfoTextPanel() : base() {}

	public static ToastInfoTextPanel CreateNew(string _text) {
		ToastInfoTextPanel panel = new GameObject("ToastInfoTextPanel").AddComponent<ToastInfoTextPanel>();
		panel.Setup(_text, null);
		return panel;
	}
}
