using System.Collections.Generic;
using Common;

/// <summary>
/// Shows the profile chooser with these profiles.
/// </summary>
public class UIShowProfilePanelEvent : GameEvent
{
	public List<string> profileNames;

	public UIShowProfilePanelEvent(List<string> _profileNames)
	{
		profileNames = _profileNames;
		storeEvent = false;
	}
}
