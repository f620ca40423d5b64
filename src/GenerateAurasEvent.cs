/// <summary>
/// Carries one GridLevel and keeps storeEvent at its default of true.
/// </summary>
public class GenerateAurasEvent : GameEvent
{
    public GridLevel grid;

    public GenerateAurasEvent(GridLevel _grid)
    {
        grid = _grid;
    }
}
