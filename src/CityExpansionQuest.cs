/// <summary>
/// Build a tavern; finishing it opens random runs and the city expands: the Town Crier, the
/// Taxidermist, the Explorers' Guild and the Witch come to the town, and the vampires' crypt to
/// the map, where the vampire quest is set.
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
		completionEvents.Add(new DungeonBuildingSpawnEvent(typeof(VampireCryptDungeon_Building)));
		completionEvents.Add(new QuestAddEvent(typeof(VampireClassQuest)));
	}
}
