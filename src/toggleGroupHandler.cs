/*
 * Turns off every other button in a group when one button is clicked.
 */
using UnityEngine;

public class ToggleGroupHandler : GameEventHandler {
	
	public ToggleGroupHandler() : base(1)
	{
		typeList.Add(typeof(ToggleGroupClickEvent));
	}
	
	public virtual void ProcessGameEvent(ToggleGroupClickEvent _event)
	{
		// The clicked button is passed in, so it is the only one left on.
		_event.group.ToggleOtherButtonsOff(_event.button);
	}
}
