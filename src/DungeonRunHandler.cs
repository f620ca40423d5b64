using System.IO;

/// <summary>
/// Keeps the profile's dungeon-run history and its upload queue. Each run is kept on the dungeon
/// building it was played in.
/// </summary>
public class DungeonRunHandler : GameEventHandler
{
	public DungeonRunHandler()
		: base(1)
	{
		typeList.Add(typeof(LoadDungeonRunsEvent));
		typeList.Add(typeof(DungeonRunAttachEvent));
		typeList.Add(typeof(DungeonRunQueueUploadEvent));
	}

	/// <summary>
	/// Reads every run file in the profile's run folder; a file that does not parse is skipped.
	/// </summary>
	public virtual void ProcessGameEvent(LoadDungeonRunsEvent _event)
	{
		string folder = FileIO.RunFolder(_event.profileName);
		if (System.IO.Directory.Exists(folder))
		{
			foreach (string file in System.IO.Directory.GetFiles(folder, "*.txt"))
			{
				DungeonRunSaveData run = DungeonRunParser.ParseDungeonRunString(File.ReadAllText(file));
				if (run != null)
				{
					EventManager.AddEvent(new DungeonRunAttachEvent(run));
				}
			}
		}
		EventManager.AddEventAtEndOfQueue(new LoadRunsCompleteEvent());
	}

	/// <summary>
	/// The run goes to the first dungeon building of its dungeon type; with none it is not kept.
	/// </summary>
	public virtual void ProcessGameEvent(DungeonRunAttachEvent _event)
	{
		foreach (DungeonBuildingBase building in KingdomManager.kingdom.Dungeons)
		{
			if (_event.dungeonRun.DungeonType != null && building.DungeonType == _event.dungeonRun.DungeonType.Type)
			{
				building.DungeonRuns.Add(_event.dungeonRun);
				return;
			}
		}
	}

	public virtual void ProcessGameEvent(DungeonRunQueueUploadEvent _event)
	{
		InfoCarrier.GetInfoCarrier().DungeonRunUploadQueue.Add(_event.dungeonRun);
	}
}
