/// <summary>
/// The handler a priority panel registers while it is up; the kingdom drops advisor hands meanwhile.
/// </summary>
public class PriorityPanelHandler : GameEventHandler
{
}
