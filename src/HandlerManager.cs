/// <summary>
/// Priority bands for handlers. Game-layer handlers (sub-dungeons, quests) run after the core
/// handlers of priority 1 to 10 and before god handlers at 99.
/// </summary>
public static class HandlerManager
{
	public static class Layer
	{
		public const int Game = 50;
	}
}
