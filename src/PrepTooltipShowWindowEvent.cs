/// <summary>
/// Not stored for replay; opens the choice window of the preparation slot beside its button.
/// witchPrep is true when the slot belongs to the witch's potion panel.
/// </summary>
public class PrepTooltipShowWindowEvent : GameEvent
{
	public BuildingSlot slot;
	public PrepOverlayToggleButton button;
	public BuildingBase building;
	public bool witchPrep;

	public PrepTooltipShowWindowEvent(BuildingSlot _slot, PrepOverlayToggleButton _button, BuildingBase _building, bool _witchPrep)
	{
		slot = _slot;
		button = _button;
		building = _building;
		witchPrep = _witchPrep;
		storeEvent = false;
	}
}
