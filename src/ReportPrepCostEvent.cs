using Common;

/// <summary>
/// Reports the gold spent on preparations.
/// </summary>
public class ReportPrepCostEvent : GameEvent
{
	public int prepSpending;

	public ReportPrepCostEvent(int _prepSpending)
	{
		prepSpending = _prepSpending;
		storeEvent = false;
	}
}
