/// <summary>
/// Not stored for replay; opens the settings panel.
/// </summary>
public class UIOpenSettingsPanel : GameEvent
{
	public UIOpenSettingsPanel()
	{
		storeEvent = false;
	}
}
