/// <summary>
/// Stored by default; the player opens the chest.
/// </summary>
public class ChestOpenEvent : GameEvent
{
	public ChestInteraction chest;

	public ChestOpenEvent(ChestInteraction _chest)
	{
		chest = _chest;
	}
}
