using System;
using Common;

/// <summary>
/// Adds a quest.
/// </summary>
public class QuestAddEvent : GameEvent
{
	public Type questType;

	public QuestAddEvent(Type _questType)
	{
		questType = _questType;
		storeEvent = false;
	}
}
