/// <summary>
/// A data-free event whose constructor only sets storeEvent to false.
/// </summary>
public class CodeOmegaEvent : GameEvent
{
	public CodeOmegaEvent()
	{
		storeEvent = false;
	}
}
