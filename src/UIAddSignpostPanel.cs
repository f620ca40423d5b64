/// <summary>
/// Not stored for replay; adds the signpost's panel to the panel stack, with its speech bubble on the first visit.
/// </summary>
public class UIAddSignpostPanel : GameEvent
{
	public SignpostInteraction sign;

	public UIAddSignpostPanel(SignpostInteraction _sign)
	{
		sign = _sign;
		storeEvent = false;
	}
}
