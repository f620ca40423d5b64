using Common;

/// <summary>
/// Picks a random dungeon, race and class.
/// </summary>
public class RandomRunEvent : GameEvent
{
	public RandomRunEvent()
	{
		storeEvent = false;
	}
}
