/// <summary>
/// Loads profiles and saves the kingdom and its dungeon runs. SavingNum counts the saves still
/// running, so new work waits until they are done.
/// </summary>
public class SaveLoadHandler : GameEventHandler
{
	private int savingNum;

	public SaveLoadHandler() : base(1)
	{
		typeList.Add(typeof(LoadProfileEvent));
		typeList.Add(typeof(SaveKingdomEvent));
		typeList.Add(typeof(SaveKingdomOutOfOrderEvent));
		typeList.Add(typeof(SaveRunRestartEvent));
		typeList.Add(typeof(SetIgnoreSaveFailEvent));
		typeList.Add(typeof(SaveAllDungeonRunsEvent));
		savingNum = 0;
	}

	public int SavingNum
	{
		get { return savingNum; }
	}

	public virtual void ProcessGameEvent(LoadProfileEvent _event)
	{
		throw new System.NotImplementedException("J05");
	}

	public virtual void ProcessGameEvent(SaveKingdomEvent _event)
	{
		throw new System.NotImplementedException("J27");
	}

	public virtual void ProcessGameEvent(SaveKingdomOutOfOrderEvent _event)
	{
		throw new System.NotImplementedException("J88");
	}

	public virtual void ProcessGameEvent(SaveRunRestartEvent _event)
	{
		throw new System.NotImplementedException("J80");
	}

	public virtual void ProcessGameEvent(SetIgnoreSaveFailEvent _event)
	{
		InfoCarrier.GetInfoCarrier().IgnoreSaveFail = _event.ignore;
	}

	public virtual void ProcessGameEvent(SaveAllDungeonRunsEvent _event)
	{
		throw new System.NotImplementedException("J28");
	}
}
