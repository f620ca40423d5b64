using System;

/// <summary>
/// Not stored for replay; the player picks the class for the next run.
/// </summary>
public class ClassChoiceEvent : GameEvent
{
	public Type classType;
	public string className;

	public ClassChoiceEvent(Type _classType, string _className)
	{
		classType = _classType;
		className = _className;
		storeEvent = false;
	}
}
