/*
 * Describes a confirmation prompt: a message plus the event Type and argument array it refers to.
 * Unlike many events here, it keeps storeEvent at the base default of true.
 */
using System;

public class ConfirmChoiceEvent : GameEvent
{
	public string message;
	public System.Type eventType;
	public object[] eventArgs;

	public ConfirmChoiceEvent(string _message, Type _eventType, object[] _eventArgs)
	{
		message = _message;
		eventType = _eventType;
		eventArgs = _eventArgs;
	}

	public override string ToString()
	{
		// eventType must be non-null here, or reading Name throws.
		return base.ToString() + " Make a confirmation box for event: " + eventType.Name;
	}
}
