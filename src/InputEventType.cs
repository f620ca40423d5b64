/// <summary>
/// The input states a button can fire events for. ButtonBase indexes its lists by these values,
/// so they run from zero without gaps.
/// </summary>
public enum InputEventType
{
	MouseOver,
	MouseOut,
	MouseClick,
	MouseRelease,
	MouseDoubleClick,
	DoubleMouseClick,
	MouseDrag,
	MouseDragRelease,
	MouseDragAborted,
	TouchDown,
	TouchUp,
	TouchDoubleTap
}
