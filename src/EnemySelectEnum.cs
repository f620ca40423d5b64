/// <summary>
/// Which mouse button selects an enemy. Reset means no choice yet, so the saved one is loaded.
/// </summary>
public enum EnemySelectEnum {
	Reset = -1,
	Default,
	Inverted
}
