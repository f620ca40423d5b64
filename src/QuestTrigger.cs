using System;

/// <summary>
/// A quest object on the dungeon floor (a sign, a fountain, a shrine…). Opening it raises
/// UIAddQuestPanel; the first time, its quest event is raised too, built with the trigger.
/// </summary>
public class QuestTrigger : PickupBase
{
	public bool firstTime = true;
	public Type questEventType;

	/// <summary>
	/// _questEventType must have a constructor taking the trigger.
	/// </summary>
	public QuestTrigger(Type _questEventType, int _spriteNumber)
		: base(typeof(UIAddQuestPanel), _spriteNumber)
	{
		questEventType = _questEventType;
	}
}
