/// <summary>
/// Reports whether a daily run can start and whether a name is needed, plus a message, a seed and
/// fromKingdom. All values are copied as given, and storeEvent is cleared.
/// </summary>
public class SetDailyRunStatusEvent : GameEvent
{
	public bool canDoRun;
	public bool needsName;
	public bool fromKingdom;

	public string message;

	public int seed;

	public SetDailyRunStatusEvent(bool _canDoRun, bool _needsName, string _message, int _seed, bool _fromKingdom)
	{
		canDoRun = _canDoRun;
		needsName = _needsName;
		message = _message;
		seed = _seed;
		fromKingdom = _fromKingdom;
		storeEvent = false;
	}
}
