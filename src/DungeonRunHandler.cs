using System;

/// <summary>
/// Keeps the profile's dungeon-run history and its upload queue.
/// </summary>
public class DungeonRunHandler : GameEventHandler
{
	public DungeonRunHandler()
		: base(1)
	{
		typeList.Add(typeof(LoadDungeonRunsEvent));
		typeList.Add(typeof(SaveAllDungeonRunsEvent));
		typeList.Add(typeof(DungeonRunAttachEvent));
		typeList.Add(typeof(DungeonRunQueueUploadEvent));
	}

	public virtual void ProcessGameEvent(LoadDungeonRunsEvent _event)
	{
		throw new NotImplementedException("J28");
	}

	public virtual void ProcessGameEvent(SaveAllDungeonRunsEvent _event)
	{
		throw new NotImplementedException("J28");
	}

	public virtual void ProcessGameEvent(DungeonRunAttachEvent _event)
	{
		throw new NotImplementedException("J28");
	}

	public virtual void ProcessGameEvent(DungeonRunQueueUploadEvent _event)
	{
		throw new NotImplementedException("J28");
	}
}
