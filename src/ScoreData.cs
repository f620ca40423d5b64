using System.Collections.Generic;

/// <summary>
/// The tallies of one run, shown on the score screen.
/// </summary>
public struct ScoreData
{
	public bool victory;
	public bool survival;
	public string advName;
	public bool female;
	public Difficulty difficulty;
	public int playTime;

	public int totalDamageDealt;
	public int numAttacks;
	public int numManaSpend;
	public int healthRegen;
	public int manaRegen;
	public int healthTiles;
	public int healthTilesWasted;
	public int manaTiles;
	public int manaTilesWasted;
	public int totalXP;
	public int bonusXP;

	public List<ActivityListStruct> activityList;
	public List<AccoladeBase> accolades;
}
