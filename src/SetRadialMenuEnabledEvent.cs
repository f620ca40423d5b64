/// <summary>
/// Not stored for replay; sets how the radial menu opens.
/// </summary>
public class SetRadialMenuEnabledEvent : GameEvent
{
	public RadialModeEnum mode;

	public SetRadialMenuEnabledEvent(RadialModeEnum _mode)
	{
		mode = _mode;
		storeEvent = false;
	}
}
