/// <summary>
/// Stored by default; the player's level number changed other than by levelling up, so texts that
/// depend on it are rebuilt.
/// </summary>
public class ChangeLevelNumberEvent : GameEvent
{
	public ChangeLevelNumberEvent()
	{
	}
}
