/// <summary>
/// Build a tavern; finishing it opens random runs and the city expands: the Town Crier, the
/// Taxidermist, the Explorers' Guild and the Witch come to the town.
/// </summary>
public class CityExpansionQuest : QuestBase
{
	public CityExpansionQuest()
		: base("CityExpansionQuest")
	{
		buildings.Add(typeof(Tavern));
		completionEvents.Add(new BuildingSpawnEvent(typeof(TownCrier)));
		completionEvents.Add(new BuildingSpawnEvent(typeof(Taxidermist)));
		completionEvents.Add(new BuildingSpawnEvent(typeof(ExplorerGuild)));
		completionEvents.Add(new BuildingSpawnEvent(typeof(Witch_lvl3)));
	}
}
