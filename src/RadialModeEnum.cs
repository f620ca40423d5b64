/// <summary>
/// When the radial menu opens. Reset means no choice yet, so the saved one is loaded.
/// </summary>
public enum RadialModeEnum {
	Reset = -1,
	LongPressAndDrag,
	Disabled
}
