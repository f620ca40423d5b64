/// <summary>
/// One line of a run's activity log for the score screen: an enemy killed, an item found, a god
/// worshipped, a level gained or a boon taken. Fields that do not apply stay null, 0 or false.
/// </summary>
public struct ActivityListStruct
{
	public EnemyBase enemy;
	public InventoryItem item;
	public GodBase god;
	public int levelUp;
	public bool boonTaken;
	public BoonTakenStruct boonTakenStruct;

	public struct BoonTakenStruct
	{
		public int spriteNumber;
		public string toolTip;
	}
}
