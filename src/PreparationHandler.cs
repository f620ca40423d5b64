using System;

/// <summary>
/// Keeps the preparations chosen for the next run and what they cost.
/// </summary>
public class PreparationHandler : GameEventHandler
{
	public PreparationHandler()
		: base(1)
	{
		typeList.Add(typeof(RemovePrepEvent));
		typeList.Add(typeof(SetPotionPrepEvent));
		typeList.Add(typeof(ReportPrepCostEvent));
	}

	public virtual void ProcessGameEvent(RemovePrepEvent _event)
	{
		throw new NotImplementedException("J21");
	}

	public virtual void ProcessGameEvent(SetPotionPrepEvent _event)
	{
		throw new NotImplementedException("J21");
	}

	public virtual void ProcessGameEvent(ReportPrepCostEvent _event)
	{
		throw new NotImplementedException("J21");
	}
}
