using System;

/// <summary>
/// A quest made up for one dungeon: take a given race and class there and earn a given badge.
/// Its texts are filled in from the dungeon, race, class and badge where it is shown.
/// </summary>
public class RandomQuest : QuestBase
{
	public RandomQuest()
		: base("RandomQuest")
	{
	}

	public RandomQuest(Type _dungeon, Type _race, Type _class, Type _accolade)
		: base("RandomQuest")
	{
		dungeon = _dungeon;
		if (_race != null)
		{
			raceList.Add(_race);
		}
		if (_class != null)
		{
			classList.Add(_class);
		}
		accolade = _accolade;
	}
}
