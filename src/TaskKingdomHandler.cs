using System;

/// <summary>
/// Tracks the advisor tasks set in the kingdom.
/// </summary>
public class TaskKingdomHandler : GameEventHandler
{
	public TaskKingdomHandler()
		: base(1)
	{
		typeList.Add(typeof(UIShowAdvisorHandPanelEvent));
	}

	public virtual void ProcessGameEvent(UIShowAdvisorHandPanelEvent _event)
	{
		throw new NotImplementedException("J25");
	}
}
