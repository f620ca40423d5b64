using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Collects play statistics: accumulated counters go into InfoCarrier.StatsList under
/// "code|subcode" and go on to the Steam stats when Steam runs, and each recorded action waits
/// in InfoCarrier.PendingStats, across scene loads, until it is uploaded. An upload posts both
/// to the game server and, once it arrives, starts them afresh.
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
		pendingStats = InfoCarrier.GetInfoCarrier().PendingStats;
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
		AutoSingletonBehaviour<CoroutineUtils>.instance.StartCoroutine(WWWUploadStats());
	}

	/// <summary>
	/// The internal encouragements panel lists the values kept for the advisor's encouragements;
	/// with exitGame the game quits two seconds later.
	/// </summary>
	public virtual void ProcessGameEvent(EncouragementsShowEvent _event)
	{
		string text = "Encouragements";
		foreach (KeyValuePair<string, int> pair in InfoCarrier.GetInfoCarrier().EncouragementValues)
		{
			text += "\n" + pair.Key + ": " + pair.Value;
		}
		MessagePanel.CreateNew(text).RefreshPanel();
		if (_event.exitGame)
		{
			AutoSingletonBehaviour<CoroutineUtils>.instance.StartCoroutine(QuitAfter(2f));
		}
	}

	/// <summary>
	/// Posts the counters as "code|subcode=count" lines and the actions as "runGuid|action|info"
	/// lines; what was sent is dropped once the server has it, and whatever was recorded in the
	/// meantime waits for the next upload.
	/// </summary>
	IEnumerator WWWUploadStats()
	{
		Dictionary<string, int> stats = InfoCarrier.GetInfoCarrier().StatsList;
		Dictionary<string, int> sentStats = new Dictionary<string, int>(stats);
		List<SaveStatEvent> sentActions = new List<SaveStatEvent>(pendingStats);
		string statLines = string.Empty;
		foreach (KeyValuePair<string, int> pair in sentStats)
		{
			statLines += pair.Key + "=" + pair.Value + "\n";
		}
		string actionLines = string.Empty;
		foreach (SaveStatEvent stat in sentActions)
		{
			actionLines += stat.runGuid + "|" + stat.action + "|" + stat.info + "\n";
		}
		WWWForm form = new WWWForm();
		form.AddField("profile", InfoCarrier.GetInfoCarrier().ProfileName);
		form.AddField("stats", statLines);
		form.AddField("actions", actionLines);
		WWW webConnection = new WWW("https://www.game-server.example/stats.php?junkData=" + System.Guid.NewGuid().ToString(), form);
		yield return webConnection;
		if (webConnection.error != null)
		{
			Debug.LogWarning("StatsHandler: the stats could not be uploaded: " + webConnection.error);
			yield break;
		}
		foreach (KeyValuePair<string, int> pair in sentStats)
		{
			stats[pair.Key] -= pair.Value;
		}
		pendingStats.RemoveRange(0, sentActions.Count);
	}

	IEnumerator QuitAfter(float _seconds)
	{
		yield return new WaitForSeconds(_seconds);
		Application.Quit();
	}
}
