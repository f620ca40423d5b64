/// <summary>
/// Not stored for replay; the player picks the quest for the next run.
/// </summary>
public class SetQuestEvent : GameEvent
{
	public QuestBase quest;
	public string questName;

	public SetQuestEvent(QuestBase _quest, string _questName)
	{
		quest = _quest;
		questName = _questName;
		storeEvent = false;
	}
}
