using UnityEngine;

/// <summary>
/// The tab of a signpost on the floor; it keeps the speech bubble that shows the sign's message.
/// </summary>
public class SignpostPanel : InfoPanelBase {
	public SignpostInteraction sign;

	protected SpeechBubblePanel speechBubble;

	public SignpostPanel() : base() {}

	public SpeechBubblePanel attachedPanel {
		get { return speechBubble; }
		set { speechBubble = value; }
	}

	public static SignpostPanel CreateNew(SignpostInteraction _sign) {
		SignpostPanel panel = new GameObject("SignpostPanel").AddComponent<SignpostPanel>();
		panel.sign = _sign;
		panel.RemoveOn = RemoveOnEnum.MoveEvent;
		return panel;
	}

	/// <summary>
	/// Interacting shows the sign's message again.
	/// </summary>
	public override void PlayerInteract() {
		base.PlayerInteract();
		EventManager.AddEvent(new UIShowSignSpeechBubbleEvent(this));
	}

	/// <summary>
	/// The speech bubble goes with the panel.
	/// </summary>
	public override void Destroy() {
		if (speechBubble != null) {
			speechBubble.Destroy();
			speechBubble = null;
		}
		base.Destroy();
	}
}
