using System;

/// <summary>
/// While present, a priority panel is up and other kingdom panels wait behind it.
/// </summary>
public class PriorityPanelHandler : GameEventHandler
{
	public PriorityPanelHandler()
		: base(50)
	{
		typeList.Add(typeof(UIShowAdvisorHandPanelEvent));
	}

	public virtual void ProcessGameEvent(UIShowAdvisorHandPanelEvent _event)
	{
		throw new NotImplementedException("J15");
	}
}
