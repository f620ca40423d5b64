using Common;

/// <summary>
/// Acts on a toast; without one, on the first toast.
/// </summary>
public class UIToastActionEvent : GameEvent
{
	public ToastPanelBase toastPanel;

	public UIToastActionEvent()
	{
		storeEvent = false;
	}

	public UIToastActionEvent(ToastPanelBase _toastPanel)
	{
		toastPanel = _toastPanel;
		storeEvent = false;
	}
}
