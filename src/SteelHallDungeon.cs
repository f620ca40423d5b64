/*
 * Dungeon builder with fixed base arguments whose enemyKinds holds one type, Golem.
 */
using System;

public class SteelHallDungeon : DungeonBuilderBase
{
	public SteelHallDungeon()
		: base("SteelHallDungeon", 20, 20, 10f, true)
	{
		enemyKinds = new Type[] { typeof(Golem) };
	}
}
