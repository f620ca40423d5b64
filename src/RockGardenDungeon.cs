/*
 * A dungeon builder that lists golems and gorgons as its enemy kinds.
 */
using System;

public class RockGardenDungeon : DungeonBuilderBase
{
	public RockGardenDungeon()
		: base("RockGardenDungeon", 20, 20, 10f, true)
	{
		enemyKinds = new Type[] { typeof(Golem), typeof(Gorgon) };
	}
}
