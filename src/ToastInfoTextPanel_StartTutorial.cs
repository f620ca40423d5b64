using UnityEngine;

/// <summary>
/// The last page of the kingdom's welcome toast: moving past it opens the tutorial panel.
/// </summary>
public class ToastInfoTextPanel_StartTutorial : ToastInfoPanelBase {
	public ToastInfoTextPanel_StartTutorial() : base() {}

	public static ToastInfoTextPanel_StartTutorial CreateNew(string _text, SpriteBase _image) {
		ToastInfoTextPanel_StartTutorial panel = new GameObject("ToastInfoTextPanel_StartTutorial").AddComponent<ToastInfoTextPanel_StartTutorial>();
		panel.Setup(_text, _image);
		return panel;
	}

	public override void PageDone() {
		EventManager.AddEvent(new UILoadTutorialPanelEvent());
	}
}
