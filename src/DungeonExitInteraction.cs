/// <summary>
/// The way out of the dungeon.
/// </summary>
public class DungeonExitInteraction : PickupBase
{
	public DungeonExitInteraction(int _spriteNumber)
		: base(typeof(UIAddDungeonExitPanel), _spriteNumber)
	{
	}

	public override InfoPanelBase CreateInfoPanel()
	{
		return DungeonExitPanel.CreateNew(this);
	}
}
