/// <summary>
/// A home where the elf heroes of the kingdom live.
/// </summary>
public class ElfHome_lvl1 : BuildingBase
{
	public ElfHome_lvl1() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "ElfHome_lvl1";
		layerButtonName		= "ElfHome";
		level				= 1;
	}
}
