using Common;

/// <summary>
/// Checks the player's effects for the RoboCop achievement.
/// </summary>
public class TestRoboCopEvent : GameEvent
{
	public TestRoboCopEvent()
	{
	}
}
