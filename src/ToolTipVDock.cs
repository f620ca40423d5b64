/// <summary>
/// Vertical docking choices for a tooltip: none, top or bottom.
/// </summary>
public enum ToolTipVDock {
	None,
	Top,
	Bottom
}
