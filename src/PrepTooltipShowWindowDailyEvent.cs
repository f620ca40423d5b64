using Common;

/// <summary>
/// Opens the preparation choice window for a daily run slot.
/// </summary>
public class PrepTooltipShowWindowDailyEvent : GameEvent
{
	public int buttonIndex;
	public BuildingSlot slot;
	public ButtonBase button;
	public DailyPreparationPool pool;

	public PrepTooltipShowWindowDailyEvent(int _buttonIndex, BuildingSlot _slot, ButtonBase _button, DailyPreparationPool _pool)
	{
		buttonIndex = _buttonIndex;
		slot = _slot;
		button = _button;
		pool = _pool;
		storeEvent = false;
	}
}
