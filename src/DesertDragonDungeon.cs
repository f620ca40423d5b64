/*
 * Builds the desert dragon's dungeon, listing DragonSpawn and Serpent as its enemies.
 */
using System;

public class DesertDragonDungeon : DungeonBuilderBase
{
	public DesertDragonDungeon()
		: base("DesertDragonDungeon", 20, 20, 10f, true)
	{
		enemyKinds = new Type[] { typeof(DragonSpawn), typeof(Serpent) };
	}
}
