/// <summary>
/// Not stored for replay; shows a panel of the stack, by tab index or, when tabIndex is -1, by
/// the panel itself.
/// </summary>
public class UIChangeTabEvent : GameEvent
{
	public TabbedPanelStack stack;
	public int tabIndex;
	public InfoPanelBase selectedTab;
	public bool wasSelected;

	public UIChangeTabEvent(TabbedPanelStack _stack, int _tabIndex)
	{
		stack = _stack;
		tabIndex = _tabIndex;
		selectedTab = null;
		wasSelected = false;
		storeEvent = false;
	}

	public UIChangeTabEvent(TabbedPanelStack _stack, int _tabIndex, bool _wasSelected)
	{
		stack = _stack;
		tabIndex = _tabIndex;
		selectedTab = null;
		wasSelected = _wasSelected;
		storeEvent = false;
	}

	public UIChangeTabEvent(TabbedPanelStack _stack, InfoPanelBase _selectedTab, bool _wasSelected)
	{
		stack = _stack;
		tabIndex = -1;
		selectedTab = _selectedTab;
		wasSelected = _wasSelected;
		storeEvent = false;
	}
}
