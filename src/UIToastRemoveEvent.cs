using Common;

/// <summary>
/// Removes a toast from the queue.
/// </summary>
public class UIToastRemoveEvent : GameEvent
{
	public ToastPanelBase toastPanel;

	public UIToastRemoveEvent(ToastPanelBase _toastPanel)
	{
		toastPanel = _toastPanel;
		storeEvent = false;
	}
}
