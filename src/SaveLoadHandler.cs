using System.Collections.Generic;
using System.IO;

/// <summary>
/// Loads profiles and saves the kingdom and its dungeon runs. SavingNum counts the saves still
/// running, so new work waits until they are done.
/// </summary>
public class SaveLoadHandler : GameEventHandler
{
	private int savingNum;
	private bool kingdomLoaded;
	private FileIO fileIO = new FileIO();

	public SaveLoadHandler() : base(1)
	{
		typeList.Add(typeof(LoadProfileEvent));
		typeList.Add(typeof(CreateProfileEvent));
		typeList.Add(typeof(DeleteProfileEvent));
		typeList.Add(typeof(LoadKingdomStartEvent));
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
	/// A new profile's save holds the starter town the demo builds (its buildings, gods and
	/// dungeons) and a Tavern, where runs are set up, and the two tutorials' quests. The kingdom
	/// load that follows skips the theme intro.
	/// </summary>
	private SaveData NewProfile(string _profileName)
	{
		SaveData data = new SaveData();
		data.profileName = _profileName;
		foreach (System.Type building in new System.Type[] { typeof(MapRose_old), typeof(AdventurersGuild_lvl2), typeof(ThiefDen_lvl1), typeof(WizardsTower_lvl1), typeof(Church_lvl1), typeof(HumanHome_lvl1), typeof(ElfHome_lvl1), typeof(DwarfHome_lvl1), typeof(Bank_lvl2), typeof(Bazaar_lvl2), typeof(Tavern) })
		{
			data.kingdomBuilderList.Add(new BuildingSpawnEvent(building));
		}
		foreach (System.Type god in new System.Type[] { typeof(GodGlowingGuardian), typeof(GodMysteraAnnur), typeof(GodPactmaker), typeof(GodDracul), typeof(GodTikkiTooki), typeof(GodTaurog), typeof(GodBinlor), typeof(GodEarthmother), typeof(GodJehoraJeheyu) })
		{
			data.kingdomBuilderList.Add(new AddGodToKingdomEvent(god));
		}
		foreach (System.Type dungeon in new System.Type[] { typeof(TutorialDungeonLiveFire_Building), typeof(TutorialDungeon01_Building), typeof(TutorialDungeon02_Building), typeof(TutorialDungeon03_Building), typeof(TutorialDungeon04_Building), typeof(HalflingDungeon_Building), typeof(PriestGatewayDungeon_Building), typeof(BridgeTrollDungeon_Building), typeof(IckSwampDungeon_Building) })
		{
			data.kingdomBuilderList.Add(new DungeonBuildingSpawnEvent(dungeon));
		}
		data.kingdomBuilderList.Add(new QuestAddEvent(typeof(TutorialLiveFireQuest)));
		data.kingdomBuilderList.Add(new QuestAddEvent(typeof(TutorialDungeon01Quest)));
		fileIO.SaveProfile(data);
		MusicManager.GetMusicManager().createNewProfile = true;
		return data;
	}

	/// <summary>
	/// The kingdom is rebuilt from the profile the carrier brought from the startup screen, once:
	/// a login from the kingdom's menu starts it again on a town already built. The login's
	/// waiting panel goes.
	/// </summary>
	public virtual void ProcessGameEvent(LoadKingdomStartEvent _event)
	{
		if (!kingdomLoaded)
		{
			kingdomLoaded = true;
			KingdomManager.LoadSavedData(InfoCarrier.GetInfoCarrier().SaveData);
		}
		EventManager.AddEvent(new UIHideWaitingPanelEvent());
	}

	/// <summary>
	/// The live kingdom is written to the profile's save and becomes the carrier's save.
	/// </summary>
	public virtual void ProcessGameEvent(SaveKingdomEvent _event)
	{
		SaveData data = KingdomManager.GetKingdomSaveData();
		new FileIO().SaveKingdom(_event.profileName, data);
		InfoCarrier.GetInfoCarrier().SaveData = data;
	}

	/// <summary>
	/// A save that failed part way is made again, stamped with where it failed.
	/// </summary>
	public virtual void ProcessGameEvent(SaveKingdomOutOfOrderEvent _event)
	{
		SaveData data = KingdomManager.GetKingdomSaveData();
		data.orderStamp = _event.orderStamp;
		new FileIO().SaveKingdom(_event.profileName, data);
		InfoCarrier.GetInfoCarrier().SaveData = data;
	}

	/// <summary>
	/// Restarting a run from the dungeon costs the preparations again: the profile's save loses
	/// that gold, the retreat's run record is saved, then the run starts over.
	/// </summary>
	public virtual void ProcessGameEvent(SaveRunRestartEvent _event)
	{
		SaveData data = InfoCarrier.GetInfoCarrier().SaveData;
		data.KingdomGold -= _event.goldLoss;
		new FileIO().SaveKingdom(_event.profileName, data);
		InfoCarrier.GetInfoCarrier().DungeonRunUploadQueue.Add(InfoCarrier.GetInfoCarrier().DungeonRunData);
		EventManager.AddEvent(new SaveAllDungeonRunsEvent(_event.profileName));
		EventManager.AddEvent(new SwitchSceneEvent("GameplayScene"));
	}

	public virtual void ProcessGameEvent(SetIgnoreSaveFailEvent _event)
	{
		InfoCarrier.GetInfoCarrier().IgnoreSaveFail = _event.ignore;
	}

	/// <summary>
	/// Each queued run is written to its own file in the profile's run folder and joins the
	/// history; the queue is then empty.
	/// </summary>
	public virtual void ProcessGameEvent(SaveAllDungeonRunsEvent _event)
	{
		List<DungeonRunSaveData> queue = InfoCarrier.GetInfoCarrier().DungeonRunUploadQueue;
		string folder = FileIO.RunFolder(_event.profileName);
		System.IO.Directory.CreateDirectory(folder);
		foreach (DungeonRunSaveData run in queue)
		{
			string text = "TIME:" + run.Time + "\nBADGES:" + run.Badges + "\nCLASS:" + run.Class + "\nRACE:" + run.Race
				+ "\nDUNGEON:" + run.DungeonType + "\nVICTORY:" + run.Victory + "\nESCAPE:" + run.Escape + "\nUPLOADED:" + run.Uploaded
				+ "\nRUNGUID:" + run.RunGuid + "\nUNIQUESAVEID:" + run.UniqueSaveID + "\n";
			File.WriteAllText(Path.Combine(folder, run.RunGuid + ".txt"), text);
			EventManager.AddEvent(new DungeonRunAttachEvent(run));
		}
		queue.Clear();
	}
}
