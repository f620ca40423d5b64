/// <summary>
/// An invisible marker: no enemy may spawn on its block.
/// </summary>
public class SpawnBlocker : PickupBase
{
	public SpawnBlocker()
		: base(null, -1)
	{
	}
}
