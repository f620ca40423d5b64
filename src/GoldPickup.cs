/// <summary>
/// A pile of gold; the player takes it by stepping on it.
/// </summary>
public class GoldPickup : PickupBase
{
	public int amount;

	public GoldPickup(int _amount)
		: base(null, 17408 | 16)
	{
		amount = _amount;
	}
}
