/// <summary>
/// A vicious token: every enemy of the run spawns with fixed, higher toughness (see
/// EnemySpawnHandler).
/// </summary>
public class ViciousToken : OccupiedSlot
{
	public ViciousToken()
	{
		name			= "ViciousToken";
		cost			= 200;
		spriteNumber	= 51220;
	}
}
