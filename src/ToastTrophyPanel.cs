using UnityEngine;

/// <summary>
/// A toast announcing a trophy; KingdomInterfaceHandler looks for it among queued toasts.
/// </summary>
public class ToastTrophyPanel : ToastPanelBase {
	public ToastTrophyPanel() : base() {}
}
