using Common;

/// <summary>
/// Records mana that counts for the mana achievement.
/// </summary>
public class RecordAchieveManaEvent : GameEvent
{
	public RecordAchieveManaEvent()
	{
	}
}
