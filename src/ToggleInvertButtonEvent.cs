/// <summary>
/// Not stored for replay; sets which mouse button selects enemies.
/// </summary>
public class ToggleInvertButtonEvent : GameEvent
{
	public EnemySelectEnum buttonMode;

	public ToggleInvertButtonEvent(EnemySelectEnum _buttonMode)
	{
		buttonMode = _buttonMode;
		storeEvent = false;
	}
}
