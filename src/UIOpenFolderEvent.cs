/// <summary>
/// Not stored for replay; opens the folder in the system's file browser.
/// </summary>
public class UIOpenFolderEvent : GameEvent
{
	public string filePath;

	public UIOpenFolderEvent(string _filePath)
	{
		filePath = _filePath;
		storeEvent = false;
	}
}
