using System.Collections.Generic;

/// <summary>
/// While present, a priority panel is up and other kingdom panels wait behind it: the advisor
/// hands asked for meanwhile are raised again when it is removed.
/// </summary>
public class PriorityPanelHandler : GameEventHandler
{
	private List<GameEvent> waitingEvents = new List<GameEvent>();

	public PriorityPanelHandler()
		: base(50)
	{
		typeList.Add(typeof(UIShowAdvisorHandPanelEvent));
	}

	public virtual void ProcessGameEvent(UIShowAdvisorHandPanelEvent _event)
	{
		waitingEvents.Add(_event);
	}

	public override void PostRemovalHook()
	{
		foreach (GameEvent waiting in waitingEvents)
		{
			EventManager.AddEvent(waiting);
		}
	}
}
