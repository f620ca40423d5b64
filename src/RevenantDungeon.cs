/*
 * A dungeon builder that lists zombies, wraiths and vampires as its enemy kinds.
 */
using System;

public class RevenantDungeon : DungeonBuilderBase
{
	public RevenantDungeon()
		: base("RevenantDungeon", 20, 20, 10f, true)
	{
		enemyKinds = new Type[] { typeof(Zombie), typeof(Wraith), typeof(Vampire) };
	}
}
