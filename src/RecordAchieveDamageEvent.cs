using Common;

/// <summary>
/// Records a hit that counts for the damage achievement.
/// </summary>
public class RecordAchieveDamageEvent : GameEvent
{
	public RecordAchieveDamageEvent()
	{
	}
}
