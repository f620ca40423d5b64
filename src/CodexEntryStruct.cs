/// <summary>
/// One codex entry's data, looked up by its key.
/// </summary>
public struct CodexEntryStruct
{
	public string name;
}
