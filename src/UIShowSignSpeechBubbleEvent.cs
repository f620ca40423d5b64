using Common;

/// <summary>
/// Shows a sign's message in a speech bubble.
/// </summary>
public class UIShowSignSpeechBubbleEvent : GameEvent
{
	public SignpostPanel panel;

	public UIShowSignSpeechBubbleEvent(SignpostPanel _panel)
	{
		panel = _panel;
		storeEvent = false;
	}
}
