using Common;

/// <summary>
/// Shows a button's window tooltip.
/// </summary>
public class ShowWindowTooltipEvent : GameEvent
{
	public WindowTooltip tooltip;
	public ButtonBase button;

	public ShowWindowTooltipEvent(WindowTooltip _tooltip, ButtonBase _button)
	{
		tooltip = _tooltip;
		button = _button;
		storeEvent = false;
	}
}
