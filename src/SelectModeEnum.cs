/// <summary>
/// How an enemy is attacked. Reset means no choice yet, so the saved one is loaded.
/// </summary>
public enum SelectModeEnum {
	Reset = -1,
	Classic,
	RadialMenu
}
