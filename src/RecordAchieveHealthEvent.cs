using Common;

/// <summary>
/// Records health that counts for the health achievement.
/// </summary>
public class RecordAchieveHealthEvent : GameEvent
{
	public RecordAchieveHealthEvent()
	{
	}
}
