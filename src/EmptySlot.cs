/// <summary>
/// A free place in a building where a bought slot can go; it offers nothing itself.
/// </summary>
public class EmptySlot : BuildingSlot
{
	public EmptySlot()
	{
		name = "EmptySlot";
	}
}
