/// <summary>
/// Reset means no choice yet, so the saved one is loaded.
/// </summary>
public enum DragModeEnum {
	Reset = -1,
	Click,
	Drag
}
