/// <summary>
/// Whether moving clears the enemy selection. Reset means no choice yet, so the saved one is loaded.
/// </summary>
public enum DeselectOnMoveEnum {
	Reset = -1,
	KeepSelected,
	Deselect
}
