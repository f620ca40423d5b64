/// <summary>
/// Holds the DungeonBuilderBase passed in and leaves storeEvent true.
/// </summary>
public class ItemGenerationEvent : GameEvent
{
    public DungeonBuilderBase parentBuilder;

	public ItemGenerationEvent(DungeonBuilderBase _parentBuilder)
	{
        parentBuilder = _parentBuilder;
    }
}
