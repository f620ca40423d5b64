/*
 * Handles two restart requests by working on the shared InfoCarrier singleton.
 * RestartWithProfileEvent wipes profile-bound state and reloads the startup scene. RestartRunEvent
 * works in two passes. With checkMoney set, it only totals the preparation costs and opens a
 * confirmation panel tied to RestartRunEvent. Without it, it records the abandoned run as a
 * retreat, then either resets preparations and switches to gameplay or passes the cost on in a
 * SaveRunRestartEvent.
 */
using UnityEngine;

public class GameHandler : GameEventHandler
{
	public GameHandler() : base(30)
	{
		// Each type listed here has a matching ProcessGameEvent overload below, so keep the list
		// and the overloads in step.
		typeList.Add(typeof(RestartWithProfileEvent));
		typeList.Add(typeof(RestartRunEvent));
	}
	
	public virtual void ProcessGameEvent(RestartWithProfileEvent _event)
	{
		// Save, loot, trophy and codex caches are cleared so the next profile loads from scratch
		// instead of inheriting the previous profile's data.
		InfoCarrier.GetInfoCarrier().ProfileName = _event.profileName;
		InfoCarrier.GetInfoCarrier().ReturnedFromDungeon = false;
		InfoCarrier.GetInfoCarrier().ForceQuestRefresh = true;
		
		InfoCarrier.GetInfoCarrier().SaveData = null;
		InfoCarrier.GetInfoCarrier().SaveDataString = string.Empty;
		InfoCarrier.GetInfoCarrier().RunDataString = string.Empty;
		InfoCarrier.GetInfoCarrier().LootData = default(LootData);
		InfoCarrier.GetInfoCarrier().MonsterTrophyValues = null;
		InfoCarrier.GetInfoCarrier().EncouragementValues = null;
		InfoCarrier.GetInfoCarrier().CodexEntries = null;
		InfoCarrier.GetInfoCarrier().CodexEntriesNew = null;
		InfoCarrier.GetInfoCarrier().DungeonRunUploadQueue.Clear();
		
		// All three advisor slots get the same placeholder task, so none keeps a task from the old
		// profile.
		InfoCarrier.GetInfoCarrier().ActiveAdvisorTasks[0] = new KillMonsterTask(-1, 0, new TypeWrapper(typeof(Goblin)));
		InfoCarrier.GetInfoCarrier().ActiveAdvisorTasks[1] = new KillMonsterTask(-1, 0, new TypeWrapper(typeof(Goblin)));
		InfoCarrier.GetInfoCarrier().ActiveAdvisorTasks[2] = new KillMonsterTask(-1, 0, new TypeWrapper(typeof(Goblin)));
		InfoCarrier.GetInfoCarrier().AttackSelectMode = SelectModeEnum.Reset;
		InfoCarrier.GetInfoCarrier().EnemySelectButton = EnemySelectEnum.Reset;
		InfoCarrier.GetInfoCarrier().DragSelectMode = DragModeEnum.Reset;
		InfoCarrier.GetInfoCarrier().FilterMode = FilterModeEnum.Reset;
		InfoCarrier.GetInfoCarrier().RadialMenuMode = RadialModeEnum.Reset;
		
		// LoadLevel replaces the current scene, so all the reset work above has to happen before
		// this call.
		Application.LoadLevel("StartupScene");
	}
	
	public virtual void ProcessGameEvent(RestartRunEvent _event)
	{
		int costTotal = 0;
		// Sums every preparation slot's Cost; an empty list gives 0, which always passes the gold
		// check below.
		foreach(BuildingSlot slot in InfoCarrier.GetInfoCarrier().Preparations)
		{
			costTotal += slot.Cost;
		}
		
		Debug.Log("cost/gold : " + costTotal + "/" + InfoCarrier.GetInfoCarrier().SaveData.KingdomGold);
		
		// Example: with 100 gold and preparations costing 120, the no-money text is shown; both
		// panels get the same event type and differ only in the second flag of the argument array.
		if(_event.checkMoney)
			if(InfoCarrier.GetInfoCarrier().SaveData.KingdomGold >=  costTotal)
				ConfirmationPanel.CreateNew(TextManager.getTextManager().GetText("System_RestartRunConfirm"), typeof(RestartRunEvent), new object[] {false,false});
			else
				ConfirmationPanel.CreateNew(TextManager.getTextManager().GetText("System_RestartRunConfirm_noMoney"), typeof(RestartRunEvent), new object[] {false,true});
		else
		{
			LoadingPanel.CreateNew();
			
			string retreatScore = string.Format(TextManager.getTextManager().GetText("Score_Heading_Retreat"), InfoCarrier.GetInfoCarrier().DungeonName, InfoCarrier.GetInfoCarrier().RaceName, InfoCarrier.GetInfoCarrier().ClassName);
			EventManager.AddEvent(new SaveStatEvent("RunEnd", retreatScore));
			
			//Clean up running stuff
			InfoCarrier infoCarrier = InfoCarrier.GetInfoCarrier();
			// RunGuid is copied into the record before the next line clears it; swapping the two
			// lines would store a null run id.
			DungeonRunSaveData retreatData = new DungeonRunSaveData(infoCarrier.RunGuid, InfoCarrier.GetInfoCarrier().SaveData.UniqueSaveID);
			InfoCarrier.GetInfoCarrier().RunGuid = null;
			retreatData.Class = new TypeWrapper(infoCarrier.ClassChoice);
			retreatData.Race = new TypeWrapper(infoCarrier.RaceChoice);
			// The run is recorded as an escape with no victory, zero time and no badges, whatever
			// progress was made.
			retreatData.Escape = true;
			retreatData.Victory = false;
			retreatData.Time = 0;
			retreatData.DungeonType = new TypeWrapper(infoCarrier.Dungeon);
			retreatData.Badges = (int) AccoladesEnum.None;
			retreatData.DailyRun = infoCarrier.DailyDungeon;
			
			infoCarrier.DungeonRunData = retreatData;
			
			// Wiping leaves exactly one PotionSlot and goes straight to gameplay; otherwise the
			// restart cost and the profile name go to SaveRunRestartEvent.
			if(_event.wipePreps)
			{
				InfoCarrier.GetInfoCarrier().Preparations.Clear();
				InfoCarrier.GetInfoCarrier().Preparations.Add(new PotionSlot());
				EventManager.AddEvent(new SwitchSceneEvent("GameplayScene"));
			}
			else
			{
				EventManager.AddEvent(new SaveRunRestartEvent(InfoCarrier.GetInfoCarrier().ProfileName, costTotal));
			}
			
		}
	}
}
