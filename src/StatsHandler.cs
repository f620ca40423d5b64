using System.Collections.Generic;

/// <summary>
/// Collects play statistics: accumulated counters go into InfoCarrier.StatsList under
/// "code|subcode" and go on to the Steam stats when Steam runs, and each recorded action waits
/// in a list until it is uploaded.
/// </summary>
public class StatsHandler : GameEventHandler
{
	private List<SaveStatEvent> pendingStats;

	public StatsHandler() : base(1)
	{
		typeList.Add(typeof(SaveStatAccumulatorEvent));
		typeList.Add(typeof(SaveStatEvent));
		typeList.Add(typeof(UploadStatAccumulatorEvent));
		typeList.Add(typeof(EncouragementsShowEvent));
		pendingStats = new List<SaveStatEvent>();
	}

	public virtual void ProcessGameEvent(SaveStatAccumulatorEvent _event)
	{
		Dictionary<string, int> stats = InfoCarrier.GetInfoCarrier().StatsList;
		string key = _event.statCode + "|" + _event.statSubCode;
		int value;
		stats.TryGetValue(key, out value);
		stats[key] = value + _event.changeNum;
		if (SteamStats.StatsInstance != null)
		{
			SteamStats.StatsInstance.AccumulateStat(_event.statCode, _event.changeNum);
		}
	}

	public virtual void ProcessGameEvent(SaveStatEvent _event)
	{
		pendingStats.Add(_event);
	}

	public virtual void ProcessGameEvent(UploadStatAccumulatorEvent _event)
	{
		throw new System.NotImplementedException("J86");
	}

	public virtual void ProcessGameEvent(EncouragementsShowEvent _event)
	{
		throw new System.NotImplementedException("J86");
	}
}
