/*
 * Dungeon builder whose only enemy kind is DragonSpawn.
 */
using System;

public class SpawnCaveDungeon : DungeonBuilderBase
{
	public SpawnCaveDungeon()
		: base("SpawnCaveDungeon", 20, 20, 10f, true)
	{
		enemyKinds = new Type[] { typeof(DragonSpawn) };
	}
}
