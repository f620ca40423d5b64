/// <summary>
/// Selling the run's loot to the kingdom's buildings (the Taxidermist buys trophies). No event in
/// the code yet reaches it; the selling events belong to J26.
/// </summary>
public class SalesHandler : GameEventHandler
{
	public SalesHandler()
		: base(1)
	{
	}
}
