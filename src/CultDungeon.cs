/*
 * Builds the cult dungeon, listing Warlock and Wraith as its enemy kinds.
 */
using System;

public class CultDungeon : DungeonBuilderBase
{
	public CultDungeon()
		: base("CultDungeon", 20, 20, 10f, true)
	{
		enemyKinds = new Type[] { typeof(Warlock), typeof(Wraith) };
	}
}
