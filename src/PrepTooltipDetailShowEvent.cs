/// <summary>
/// Not stored for replay; shows the tooltip text in the detail box of the building sub-panel.
/// </summary>
public class PrepTooltipDetailShowEvent : GameEvent
{
	public string toolTip;
	public BuildingSubPanel_Base panel;

	public PrepTooltipDetailShowEvent(string _toolTip, BuildingSubPanel_Base _panel)
	{
		toolTip = _toolTip;
		panel = _panel;
		storeEvent = false;
	}
}
