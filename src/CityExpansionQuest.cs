/// <summary>
/// Build a tavern; finishing it opens random runs.
/// </summary>
public class CityExpansionQuest : QuestBase
{
	public CityExpansionQuest()
		: base("CityExpansionQuest")
	{
		buildings.Add(typeof(Tavern));
	}
}
