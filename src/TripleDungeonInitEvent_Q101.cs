/// <summary>
/// Event with no fields of its own; only its type carries meaning.
/// </summary>
public class TripleDungeonInitEvent_Q101 : GameEvent
{
}
