/// <summary>
/// Owner kinds for an EffectManager that has no object of its own, such as an item's added and
/// removed effects.
/// </summary>
public enum Affects
{
	Item
}
