/*
 * Drives the startup screen's state machine from UI events. It loads the profile list, fills the
 * choose and delete panels, and opens or closes panels. The panels are looked up by scene object
 * name, so those objects must exist when the matching events arrive.
 */
using UnityEngine;

public class StartupInterfaceHandler : GameEventHandler 
{
	/// <summary>
	/// One file helper is created in the constructor and reused for every profile-list load.
	/// </summary>
	FileIO			fileIO;
	
	public StartupInterfaceHandler() : base(1) 
	{
		typeList.Add(typeof(UILoadProfilePanelEvent));
		typeList.Add(typeof(UIShowProfilePanelEvent));
		typeList.Add(typeof(UIConfirmProfileDelete));
		typeList.Add(typeof(SetStartupStateEvent));
		typeList.Add(typeof(UIProfileListErrorEvent));
		typeList.Add(typeof(UIClosePanelEvent));
		typeList.Add(typeof(UIOpenSettingsPanel));
		
		fileIO	= new FileIO();
	}
	
	public void ProcessGameEvent(UILoadProfilePanelEvent _event)
	{
		// The screen switches to loading before the list is requested; a result presumably comes
		// back as a show or error event.
		StartupManager.SetState(StartupScreenStates.loading);
		fileIO.LoadProfileList();
	}
	
	public void ProcessGameEvent(UIShowProfilePanelEvent _event)
	{
		// If no object with this name exists, the lookup gives null and the following access
		// throws.
		StartupChooseProfilePanel panel = GameObject.Find("ChooseProfilePanel").GetComponent<StartupChooseProfilePanel>();
		// The names are assigned before the state switch, so the panel holds them by the time it
		// is shown.
		panel.ProfileList = _event.profileNames;
		
		StartupManager.SetState(StartupScreenStates.profile_choose);
	}

	
	public void ProcessGameEvent(SetStartupStateEvent _event)
	{
		StartupManager.SetState(_event.state);
	}
	
	public void ProcessGameEvent(UIOpenSettingsPanel _event)
	{
		SettingsPanel.CreateNew();
	}
	
	public void ProcessGameEvent(UIClosePanelEvent _event)
	{
		// The panel to close comes from the event itself, so one handler closes any panel.
		_event.panel.Destroy();
	}

	public void ProcessGameEvent(UIConfirmProfileDelete _event)
	{
		StartupDeleteProfilePanel panel = GameObject.Find("DeleteProfilePanel").GetComponent<StartupDeleteProfilePanel>();
		// The name is set before entering the delete state, for the same reason as the list above.
		panel.ProfileName = _event.profileName;
		
		StartupManager.SetState(StartupScreenStates.profile_delete);
	}
	
	public void ProcessGameEvent(UIProfileListErrorEvent _event)
	{
		// A profile-list error uses its own choose state rather than the loading state.
		StartupManager.SetState(StartupScreenStates.profile_choose_errorConnection);
	}
}
