/// <summary>
/// Not stored for replay; queues the message for the message box.
/// </summary>
public class UIShowMessageEvent : GameEvent
{
	public string message;

	public UIShowMessageEvent(string _message)
	{
		message = _message;
		storeEvent = false;
	}
}
