/// <summary>
/// The grown Explorers' Guild.
/// </summary>
public class ExplorerGuild_lvl2 : ExplorerGuild
{
	public ExplorerGuild_lvl2()
	{
		name		= "ExplorerGuild_lvl2";
		level		= 2;
		upgradeCost	= 0;
		seriesBuildings.Clear();
		seriesBuildings.Add( typeof( ExplorerGuild ) );
	}
}
