using System;

/// <summary>
/// Shows the advisor hands panel and fires its events when it opens and closes.
/// </summary>
public class AdvisorHandsPanelHandler : GameEventHandler
{
	public AdvisorHandsPanelHandler()
		: base(50)
	{
		typeList.Add(typeof(UIShowAdvisorHandPanelEvent));
	}

	public virtual void ProcessGameEvent(UIShowAdvisorHandPanelEvent _event)
	{
		throw new NotImplementedException("J15");
	}
}
