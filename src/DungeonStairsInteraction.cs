/// <summary>
/// Stairs down to a sub-level, built by its dungeon builder.
/// </summary>
public class DungeonStairsInteraction : PickupBase
{
	public DungeonBuilderBase subDungeon;

	public DungeonStairsInteraction(DungeonBuilderBase _subDungeon, int _spriteNumber)
		: base(typeof(UIAddDungeonStairsPanel), _spriteNumber)
	{
		subDungeon = _subDungeon;
	}
}
