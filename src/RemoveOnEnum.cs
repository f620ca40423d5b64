/// <summary>
/// The event on which a panel of the tabbed stack is removed.
/// </summary>
public enum RemoveOnEnum {
	Never,
	MoveEvent,
	MouseGridEvent
}
