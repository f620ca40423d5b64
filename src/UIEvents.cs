using UnityEngine;

/// <summary>
/// Event for hiding the mouse over button panel and subpanels
/// </summary>
public class HideMouseOverButtonEvent : GameEvent
{
    /// <summary>
    /// Null means no particular button; listeners should hide the whole panel.
    /// </summary>
    public ButtonBase button;
    public HideMouseOverButtonEvent()
    {
        storeEvent = false;
        button = null;
    }
    /// <summary>
    /// Only the no-argument form sets storeEvent to false; this one leaves it at its default.
    /// </summary>
    public HideMouseOverButtonEvent( ButtonBase _button )
    {
        button = _button;
    }
}

/// <summary>
/// Event to close the sharing panel
/// </summary>
public class HideSharePanelEvent : GameEvent
{
    /// <summary>
    /// storeEvent is left at its default here.
    /// </summary>
    public HideSharePanelEvent()
    {
    }
}

/// <summary>
/// For boon buttons, labels them as highlighted or unhighlighted
/// </summary>
public class HighlightBoonButtonEvent : GameEvent
{
    public bool highlight;
    public BoonButton button;

    /// <summary>
    /// highlight true lights the button, false clears it.
    /// </summary>
    public HighlightBoonButtonEvent(bool _highlight, BoonButton _button)
    {
        highlight = _highlight;
        button = _button;
    }
}

/// <summary>
/// Event for registering updating class selection buttons to display their glow or not.
/// </summary>
public class UISetClassButtonsGlowEvent : GameEvent
{
    public UISetClassButtonsGlowEvent()
    {
        storeEvent = false;
    }
}

/// <summary>
/// Event for registering updating the play button animation
/// </summary>
public class UISetPlayButtonGlowEvent : GameEvent
{
    public UISetPlayButtonGlowEvent()
    {
        storeEvent = false;
    }
}

/// <summary>
/// Event for registering updating race selection buttons to display their glow or not.
/// </summary>
public class UISetRaceButtonsGlowEvent : GameEvent
{
    public UISetRaceButtonsGlowEvent()
    {
        storeEvent = false;
    }
}

/// <summary>
/// Event for initializing row on Profile delete panel
/// </summary>
public class UIConfirmProfileDelete : GameEvent
{
    public string profileName;

    /// <summary>
    /// profileName is passed through as given; null or empty is not checked.
    /// </summary>
    public UIConfirmProfileDelete(string _profileName)
    {
        profileName = _profileName;
        storeEvent = false;
    }
}
/// <summary>
/// Event for destroying the current UI subpanel in the buildings panel.
/// </summary>
public class UIDestroySubPanelEvent : GameEvent
{
    public BuildingSubPanel_Base panel;
    /// <summary>
    /// Names the subpanel to destroy so only that one is removed.
    /// </summary>
    public UIDestroySubPanelEvent(BuildingSubPanel_Base _panel)
    {
        panel = _panel;
        storeEvent = false;
    }
}
/// <summary>
/// Event that creates the subpanel of the building you want.
/// </summary>
public class UIFocusBuildingPanelEvent : GameEvent
{
    public BuildingPanel_Base building;
    public BuildingSubPanel_Base panel;
    /// <summary>
    /// Pairs the building with the subpanel to create for it.
    /// </summary>
    public UIFocusBuildingPanelEvent(BuildingPanel_Base _building, BuildingSubPanel_Base _panel)
    {
        building = _building;
        panel = _panel;
        storeEvent = false;
    }
}
public class UIHideBuildingPanelEvent : GameEvent
{
    public UIHideBuildingPanelEvent()
    {
        storeEvent = false;
    }
}
/// <summary>
/// Hides the UI Item Info Panel
/// </summary>
public class UIHideItemInfoPanelEvent : GameEvent
{
    public UIHideItemInfoPanelEvent()
    {
        storeEvent = false;
    }
}
/// <summary>
/// Event to tell the Loading Splash to disable.
/// </summary>
public class UIHideLoadingPanelEvent : GameEvent
{
    public UIHideLoadingPanelEvent()
    {
        storeEvent = false;
    }
}
/// <summary>
/// Loads the Profile Panel under the screenPanels
/// </summary>
public class UILoadProfilePanelEvent : GameEvent
{
    public UILoadProfilePanelEvent()
    {
        storeEvent = false;
    }
}
/// <summary>
/// Loads the Tutorial popup
/// </summary>
public class UILoadTutorialPanelEvent : GameEvent
{
    public UILoadTutorialPanelEvent()
    {
        storeEvent = false;
    }
}
/// <summary>
/// Event to tell the UIController to switch the current splash screen mode
/// </summary>
public class UISetSplashModeEvent : GameEvent
{
    public splashScreenMode splashMode;

    /// <summary>
    /// Listeners switch to splashMode; the value is not checked here.
    /// </summary>
    public UISetSplashModeEvent( splashScreenMode _splashMode)
    {
        splashMode = _splashMode;
        storeEvent = false;
    }
}
