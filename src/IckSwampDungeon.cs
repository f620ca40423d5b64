/*
 * Dungeon builder that sets GooBlob and Serpent as its enemy kinds.
 */
using System;

public class IckSwampDungeon : DungeonBuilderBase
{
	public IckSwampDungeon()
		: base("IckSwampDungeon", 20, 20, 10f, true)
	{
		enemyKinds = new Type[] { typeof(GooBlob), typeof(Serpent) };
	}
}
