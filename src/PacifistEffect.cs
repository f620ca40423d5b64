using System.Collections.Generic;

/// <summary>
/// An enemy that is not fought: attacking it fires its events instead (a talk, a quest step).
/// </summary>
public class PacifistEffect : AppliedEffect
{
	protected List<GameEvent> events;

	public PacifistEffect(EffectManager _manager)
		: this(_manager, new GameEvent[0])
	{
	}

	public PacifistEffect(EffectManager _manager, GameEvent[] _events)
		: base(_manager, 1, 12288 | 34)
	{
		events = new List<GameEvent>(_events);
	}

	public void FireEvents()
	{
		foreach (GameEvent gameEvent in events)
		{
			EventManager.AddEvent(gameEvent);
		}
	}
}
