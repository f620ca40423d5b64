/// <summary>
/// Horizontal docking choices for a tooltip: none, or inside on the left.
/// </summary>
public enum ToolTipHDock {
	None,
	LeftIn
}
