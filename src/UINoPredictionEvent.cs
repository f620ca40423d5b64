using Common;

/// <summary>
/// Clears the damage prediction.
/// </summary>
public class UINoPredictionEvent : GameEvent
{
	public UINoPredictionEvent()
	{
		storeEvent = false;
	}
}
