/// <summary>
/// Pairs a CodexMainPanel with an entry string, both stored unchanged, and sets storeEvent to
/// false.
/// </summary>
public class CodexSeekItemEvent : GameEvent
{
	public CodexMainPanel codexPanel;
	public string codexEntry;

	public CodexSeekItemEvent(CodexMainPanel _codexPanel, string _codexEntry)
	{
		codexPanel = _codexPanel;
		codexEntry = _codexEntry;
        storeEvent = false;
	}
}
