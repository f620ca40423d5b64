/// <summary>
/// Loads profiles and saves the kingdom and its dungeon runs. SavingNum counts the saves still
/// running, so new work waits until they are done.
/// </summary>
public class SaveLoadHandler : GameEventHandler
{
	private int savingNum;
	private FileIO fileIO = new FileIO();

	public SaveLoadHandler() : base(1)
	{
		typeList.Add(typeof(LoadProfileEvent));
		typeList.Add(typeof(CreateProfileEvent));
		typeList.Add(typeof(DeleteProfileEvent));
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

	/// <summary>
	/// Puts the profile's save (a new one if it has none) into the InfoCarrier and goes to the
	/// kingdom. Logged in with no profile chosen yet, the player picks one first.
	/// </summary>
	public virtual void ProcessGameEvent(LoadProfileEvent _event)
	{
		if (string.IsNullOrEmpty(_event.profileName))
		{
			EventManager.AddEvent(new UILoadProfilePanelEvent());
			return;
		}
		SaveData data = fileIO.LoadProfile(_event.profileName);
		if (data == null)
		{
			data = NewProfile(_event.profileName);
		}
		InfoCarrier.GetInfoCarrier().ProfileName = data.ProfileName;
		InfoCarrier.GetInfoCarrier().SaveData = data;
		EventManager.AddEvent(new SwitchSceneEvent("KingdomScene"));
	}

	public virtual void ProcessGameEvent(CreateProfileEvent _event)
	{
		if (FileIO.IsValidFilename(_event.profileName) && fileIO.LoadProfile(_event.profileName) == null)
		{
			NewProfile(_event.profileName);
		}
		EventManager.AddEvent(new UILoadProfilePanelEvent());
	}

	public virtual void ProcessGameEvent(DeleteProfileEvent _event)
	{
		fileIO.DeleteProfile(_event.profileName);
		EventManager.AddEvent(new UILoadProfilePanelEvent());
	}

	/// <summary>
	/// The kingdom load that follows skips the theme intro.
	/// </summary>
	private SaveData NewProfile(string _profileName)
	{
		SaveData data = new SaveData();
		data.profileName = _profileName;
		fileIO.SaveProfile(data);
		MusicManager.GetMusicManager().createNewProfile = true;
		return data;
	}

	public virtual void ProcessGameEvent(SaveKingdomEvent _event)
	{
		throw new System.NotImplementedException("J27");
	}

	public virtual void ProcessGameEvent(SaveKingdomOutOfOrderEvent _event)
	{
		throw new System.NotImplementedException("J88");
	}

	/// <summary>
	/// A restart pays for the preparations again: the saved gold loses their cost before the run
	/// starts anew.
	/// </summary>
	public virtual void ProcessGameEvent(SaveRunRestartEvent _event)
	{
		SaveData data = InfoCarrier.GetInfoCarrier().SaveData;
		data.KingdomGold -= _event.goldLoss;
		fileIO.SaveProfile(data);
		EventManager.AddEvent(new SwitchSceneEvent("GameplayScene"));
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
