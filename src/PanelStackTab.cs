/*
 * Pairs one info panel with its tab button inside a TabbedPanelStack, showing or hiding the panel
 * and layering the button as the tab is selected or deselected. Select, Deselect and Destroy set
 * the selected flag, and Position reads that flag to choose the button's z depth. Calling Position
 * after a selection change therefore gives the matching layering.
 */
using UnityEngine;

public class PanelStackTab
{
	private TabToggleButton button;
	private InfoPanelBase panel;
	private TabbedPanelStack stack;
	private int priority;
	private int tabNumber;
	private bool isSelected;
	
	public PanelStackTab(TabbedPanelStack _stack, InfoPanelBase _panel, TabToggleButton _button, int _tabNumber)
	{
		panel = _panel;
		button = _button;
		tabNumber = _tabNumber;
		stack = _stack;
		priority = 10;

		panel.transform.position = new Vector3(19.733334f, 0.46666667f, -2.5f);

		// Multiplication binds before the OR, so a BackgroundSpriteNumber of 3 gives 12288 | 6 for
		// the down sprites and 12288 | 7 for the up sprites.
		int backgroundSpriteNumberDown = 12288 | panel.BackgroundSpriteNumber * 2;
		int backgroundSpriteNumberUp = 12288 | panel.BackgroundSpriteNumber * 2 + 1;

		// Events are cleared first so that SetTabNumber registers the only click handler on a
		// reused button.
		button.ClearAllEvents();
		SetTabNumber(tabNumber);
		button.Visible = true;
		button.SetToggleButtonSprites(backgroundSpriteNumberDown, backgroundSpriteNumberDown, backgroundSpriteNumberUp, backgroundSpriteNumberUp, panel.TabImageNumber, panel.TabImageHue);
	}
	
	public TabToggleButton Button
	{
		get
		{
			return button;
		}
	}
	
	public InfoPanelBase Panel
	{
		get
		{
			return panel;
		}
	}
		
	public int Priority
	{
		get
		{
			return priority;
		}
		set
		{
			priority = value;
		}
	}
	
	public int TabNumber
	{
		get
		{
			return tabNumber;
		}
		set
		{
			SetTabNumber(value);
		}
	}
	
	public void SetTabNumber(int _tabNumber)
	{
		tabNumber = _tabNumber;
		// Removing before adding keeps a single UIChangeTabEvent on the button, carrying the stack
		// and the current tab number.
		button.RemoveEvent(InputEventType.MouseClick, typeof(UIChangeTabEvent));
		button.AddEvent(InputEventType.MouseClick, typeof(UIChangeTabEvent), new object[]{stack, tabNumber, true});
	}
	
	public void Refresh()
	{
		panel.RefreshPanel();
	}

	public void Destroy()
	{
		panel.Destroy();
		button.Visible = false;
		button.transform.localPosition = new Vector3(-100f, -100f, 0f);
		isSelected = false;
	}
	
	public void Select()
	{
		panel.Visible = true;
		panel.transform.position = new Vector3(panel.transform.position.x, 0.46666667f, -2.5f);
		button.transform.localPosition = new Vector3(button.transform.localPosition.x, button.transform.localPosition.y, -2.5f);	
		EventManager.AddEventAtEndOfQueue(new UIRefreshPanelEvent(panel));
		isSelected = true;
	}
	
	public void Deselect()
	{
		panel.Visible = false;
		// Besides being hidden, the panel is moved down to y -20, and the button drops back to z
		// -1.2, behind a selected tab's -2.5.
		panel.transform.position = new Vector3(panel.transform.position.x, -20f, 0f);
		button.transform.localPosition = new Vector3(button.transform.localPosition.x, button.transform.localPosition.y, -1.2f);
		isSelected = false;
	}
	
	public void Position(int _positionIndex, float _width)
	{
		button.transform.localPosition = new Vector3(0f+_width*_positionIndex, 0f, isSelected ? -2.5f : -1.2f);	
		button.Width = _width;
		if(isSelected)
		{
			panel.transform.localPosition = new Vector3(panel.transform.localPosition.x, panel.transform.localPosition.y, -2f);
		}
	}
	
	public void HideButton()
	{
		button.Visible = false;
	}
	
	
	public void ShowButton()
	{
		button.Visible = true;
	}
}
