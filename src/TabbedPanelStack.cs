using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The side panels of the dungeon screen: one panel shows at a time and a row of tabs switches
/// between them. A tab chosen by the player is remembered, so after a hover panel (an enemy's
/// info) goes, the stack returns to it.
/// </summary>
public class TabbedPanelStack : DDGameObject {
	protected const float TabAreaWidth = 7f;
	protected const float TabHeight = 1f;

	protected List<PanelStackTab> tabs = new List<PanelStackTab>();
	protected List<TabToggleButton> buttonPool = new List<TabToggleButton>();
	protected int currentPanelIndex = -1;
	protected PanelStackTab chosenTab;
	protected bool hiddenTabs = true;

	public TabbedPanelStack() : base() {}

	public int Count {
		get { return tabs.Count; }
	}

	public int CurrentPanelIndex {
		get { return currentPanelIndex; }
	}

	public InfoPanelBase CurrentPanel {
		get { return currentPanelIndex >= 0 && currentPanelIndex < tabs.Count ? tabs[currentPanelIndex].Panel : null; }
	}

	/// <summary>
	/// The tabs are hidden while the stack holds fewer than two panels.
	/// </summary>
	public bool HiddenTabs {
		get { return hiddenTabs; }
	}

	public static TabbedPanelStack CreateNew() {
		TabbedPanelStack stack = new GameObject("TabbedPanelStack").AddComponent<TabbedPanelStack>();
		stack.width = TabAreaWidth;
		stack.height = TabHeight;
		return stack;
	}

	public void AddPanel(InfoPanelBase _panel, bool _show) {
		TabToggleButton button;
		if (buttonPool.Count > 0) {
			button = buttonPool[0];
			buttonPool.RemoveAt(0);
		} else {
			button = TabToggleButton.CreateNew(TabAreaWidth, TabHeight);
			AddChild(button);
		}

		PanelStackTab tab = new PanelStackTab(this, _panel, button, tabs.Count);
		tabs.Add(tab);
		tab.Deselect();
		LayoutTabs();

		if (_show || currentPanelIndex < 0) {
			ShowPanel(tabs.Count - 1, false);
		}
	}

	public InfoPanelBase GetPanel(int _index) {
		return tabs[_index].Panel;
	}

	/// <summary>
	/// The enemy panel in the stack: the hover info panel, or with false the selected enemy's one.
	/// </summary>
	public InfoPanelBase GetEnemyPanel(bool _hoverPanel) {
		Type wanted = _hoverPanel ? typeof(EnemyInfoPanel) : typeof(EnemySelectedInfoPanel);
		foreach (PanelStackTab tab in tabs) {
			if (tab.Panel.GetType() == wanted) {
				return tab.Panel;
			}
		}
		return null;
	}

	/// <summary>
	/// Shows a tab by index, wrapping past the ends. _wasSelected marks it as the player's choice.
	/// </summary>
	public void ShowPanel(int _index, bool _wasSelected) {
		if (tabs.Count == 0) {
			return;
		}
		int index = ((_index % tabs.Count) + tabs.Count) % tabs.Count;
		if (currentPanelIndex >= 0 && currentPanelIndex < tabs.Count && currentPanelIndex != index) {
			tabs[currentPanelIndex].Deselect();
			tabs[currentPanelIndex].Button.Selected = false;
		}
		currentPanelIndex = index;
		tabs[index].Select();
		tabs[index].Button.Selected = true;
		if (_wasSelected) {
			chosenTab = tabs[index];
		}
		LayoutTabs();
	}

	public void ShowPanel(InfoPanelBase _panel, bool _wasSelected) {
		for (int i = 0; i < tabs.Count; i++) {
			if (tabs[i].Panel == _panel) {
				ShowPanel(i, _wasSelected);
				return;
			}
		}
	}

	/// <summary>
	/// From the enemy hover panel, returns to the tab the player chose, or else the one of highest
	/// priority, the newest among equals; any other panel shown (an altar's, a shop's) stays.
	/// </summary>
	public void ShowHighestPriorityPanel() {
		if (tabs.Count == 0 || CurrentPanel != GetEnemyPanel(true)) {
			return;
		}
		int best = tabs.IndexOf(chosenTab);
		if (best < 0) {
			best = 0;
			for (int i = 1; i < tabs.Count; i++) {
				if (tabs[i].Priority >= tabs[best].Priority) {
					best = i;
				}
			}
		}
		if (best != currentPanelIndex) {
			ShowPanel(best, false);
		}
	}

	/// <summary>
	/// Removes the panels of exactly this class.
	/// </summary>
	public void RemovePanels(Type _panelType) {
		RemoveTabs(tabs.FindAll(tab => tab.Panel.GetType() == _panelType));
	}

	/// <summary>
	/// Removes the panels that go on this event.
	/// </summary>
	public void RemovePanels(RemoveOnEnum _removeOn) {
		if (_removeOn == RemoveOnEnum.Never) {
			return;
		}
		RemoveTabs(tabs.FindAll(tab => tab.Panel.RemoveOn == _removeOn));
	}

	protected void RemoveTabs(List<PanelStackTab> _removed) {
		if (_removed.Count == 0) {
			return;
		}
		InfoPanelBase current = CurrentPanel;
		foreach (PanelStackTab tab in _removed) {
			tab.Destroy();
			tab.Button.Selected = false;
			buttonPool.Add(tab.Button);
			tabs.Remove(tab);
			if (chosenTab == tab) {
				chosenTab = null;
			}
		}
		for (int i = 0; i < tabs.Count; i++) {
			tabs[i].TabNumber = i;
		}

		currentPanelIndex = -1;
		for (int i = 0; i < tabs.Count; i++) {
			if (tabs[i].Panel == current) {
				currentPanelIndex = i;
			}
		}
		LayoutTabs();
		if (currentPanelIndex < 0) {
			ShowHighestPriorityPanel();
		}
	}

	public void RefreshCurrentPanel() {
		if (currentPanelIndex >= 0 && currentPanelIndex < tabs.Count) {
			tabs[currentPanelIndex].Refresh();
		}
	}

	public void RefreshPanels() {
		foreach (PanelStackTab tab in tabs) {
			tab.Refresh();
		}
	}

	/// <summary>
	/// Shares the tab row among the tabs; with fewer than two the row is hidden.
	/// </summary>
	protected void LayoutTabs() {
		hiddenTabs = tabs.Count < 2;
		for (int i = 0; i < tabs.Count; i++) {
			tabs[i].Position(i, TabAreaWidth / tabs.Count);
			if (hiddenTabs) {
				tabs[i].HideButton();
			} else {
				tabs[i].ShowButton();
			}
		}
	}
}
