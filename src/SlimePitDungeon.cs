/*
 * A 20 by 20 dungeon builder whose only enemy kind is GooBlob.
 */
using System;

public class SlimePitDungeon : DungeonBuilderBase
{
	public SlimePitDungeon()
		: base("SlimePitDungeon", 20, 20, 10f, true)
	{
		enemyKinds = new Type[] { typeof(GooBlob) };
	}
}
