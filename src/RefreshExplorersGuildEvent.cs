/// <summary>
/// A data-free event that keeps every GameEvent default, storeEvent included.
/// </summary>
public class RefreshExplorersGuildEvent : GameEvent
{
    public RefreshExplorersGuildEvent()
    {
    }
}
