/// <summary>
/// Opens the panel of a quest trigger on the dungeon floor; raised by the trigger's pickup event.
/// </summary>
public class UIAddQuestPanel : GameEvent
{
	public QuestTrigger quest;

	public UIAddQuestPanel(QuestTrigger _quest)
	{
		quest = _quest;
	}
}
