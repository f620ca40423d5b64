/// <summary>
/// Stored by default; puts a pile of gold on the level at the grid position. Handlers may add to
/// amount before the pile is made.
/// </summary>
public class GoldSpawnEvent : SpawnPickupEventBase
{
	public int amount;

	public GoldSpawnEvent(GridLevel _grid, GridPos _pos, int _amount) : base(_grid, _pos)
	{
		amount = _amount;
	}

	/// <summary>
	/// For the dungeon builder, which places the pile later; the amount is drawn from the chooser.
	/// </summary>
	public GoldSpawnEvent(GridLevel _grid, GridPos _pos, Chooser _amountChooser) : base(_grid, _pos)
	{
		amount = (int)_amountChooser.Choose();
	}

	public override string ToString()
	{
		return base.ToString() + " Spawn " + amount + " gold at x: " + gridX + " y: " + gridY;
	}
}
