/// <summary>
/// Sets the kingdom's quests. A quest added is kept in the kingdom save, so replaying the save
/// sets it again; one whose buildings already stand completes at once.
/// </summary>
public class TaskKingdomHandler : GameEventHandler
{
	public TaskKingdomHandler()
		: base(1)
	{
		typeList.Add(typeof(QuestAddEvent));
	}

	public virtual void ProcessGameEvent(QuestAddEvent _event)
	{
		if (KingdomManager.questManager.AddQuest(_event.questType) != null)
		{
			KingdomManager.AddSaveEvent(_event);
			EventManager.AddEventAtEndOfQueue(new CheckBuildingDependenciesEvent(null));
		}
	}
}
