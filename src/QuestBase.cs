using System;
using System.Collections.Generic;

/// <summary>
/// A kingdom quest. It can limit the run to some races and classes (empty lists mean any), allow
/// or ban preparation slots (prepListBan makes prepList a ban list, else it is the only slots
/// allowed), name a dungeon and a badge to earn, or ask for buildings to be built. On completion
/// its completion events are queued and its reward paid.
/// </summary>
public class QuestBase
{
	public List<Type> raceList;
	public List<Type> classList;
	public List<Type> prepList;
	public bool prepListBan;

	protected string name;
	protected string description;
	protected string hint;
	protected bool complete;
	protected bool hidden;
	protected bool active;
	protected bool failedThisRun;
	protected int reward;
	protected Type rewardItem;
	protected Type accolade;
	protected Type dungeon;
	protected bool anyOneBuilding;
	protected List<Type> buildings;
	protected DungeonBuildingBase questBuilding;
	protected List<GameEvent> completionEvents;

	public string Name { get { return name; } }
	public string Description { get { return description; } }
	public string Hint { get { return hint; } }
	public bool Complete { get { return complete; } set { complete = value; } }
	public bool Hidden { get { return hidden; } }
	public bool Active { get { return active; } }
	public bool FailedThisRun { get { return failedThisRun; } set { failedThisRun = value; } }
	public int Reward { get { return reward; } set { reward = value; } }
	public Type RewardItem { get { return rewardItem; } set { rewardItem = value; } }
	public Type Accolade { get { return accolade; } }
	public Type Dungeon { get { return dungeon; } }
	public bool AnyOneBuilding { get { return anyOneBuilding; } }
	public List<Type> Buildings { get { return buildings; } }
	public DungeonBuildingBase QuestBuilding { get { return questBuilding; } }
	public List<GameEvent> CompletionEvents { get { return completionEvents; } }

	/// <summary>
	/// Reads the quest's texts from the text table under "QuestName_", "QuestDesc_" and
	/// "QuestHint_" + _key. The quest starts active, shown, with no limits and no reward.
	/// </summary>
	protected QuestBase(string _key)
	{
		TextManager text = TextManager.getTextManager();
		name = text.GetText("QuestName_" + _key);
		description = text.GetText("QuestDesc_" + _key);
		hint = text.GetText("QuestHint_" + _key);

		raceList = new List<Type>();
		classList = new List<Type>();
		prepList = new List<Type>();
		prepListBan = true;

		active = true;
		buildings = new List<Type>();
		completionEvents = new List<GameEvent>();
	}

	/// <summary>
	/// Drops the events the quest would queue on completion, so a replay gives nothing.
	/// </summary>
	public void ClearCompletionEvents()
	{
		completionEvents.Clear();
	}
}
