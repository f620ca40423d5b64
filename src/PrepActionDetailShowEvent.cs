using System;
using Common;

/// <summary>
/// Shows the detail of a choice with a button that raises the action event.
/// </summary>
public class PrepActionDetailShowEvent : GameEvent
{
	public string text;
	public string actionName;
	public Type actionEventType;
	public object[] actionEventArgs;
	public BuildingPanel_Classes parentPanel;

	public PrepActionDetailShowEvent(string _text, string _actionName, Type _actionEventType, object[] _actionEventArgs, BuildingPanel_Classes _parentPanel)
	{
		text = _text;
		actionName = _actionName;
		actionEventType = _actionEventType;
		actionEventArgs = _actionEventArgs;
		parentPanel = _parentPanel;
		storeEvent = false;
	}
}
