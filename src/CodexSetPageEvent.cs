/// <summary>
/// Names a codex category and a page number, stored without range checks, and clears storeEvent.
/// </summary>
public class CodexSetPageEvent : GameEvent
{
	public CodexCategoryEnum category;
	public int pageNum;

	public CodexSetPageEvent(CodexCategoryEnum _category, int _pageNum)
	{
		category = _category;
		pageNum = _pageNum;
		storeEvent = false;
	}
}
