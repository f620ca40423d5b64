/// <summary>
/// Not stored for replay; moves the speech bubble on to its next message.
/// </summary>
public class UIadvanceSpeechBubbleEvent : GameEvent
{
	public SpeechBubblePanel panel;

	public UIadvanceSpeechBubbleEvent(SpeechBubblePanel _panel)
	{
		panel = _panel;
		storeEvent = false;
	}
}
