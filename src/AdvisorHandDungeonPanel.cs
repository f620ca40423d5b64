/// <summary>
/// The advisor's pointing hand in the tutorial dungeon.
/// </summary>
public class AdvisorHandDungeonPanel : DDGameObject {
	public AdvisorHandDungeonPanel() : base() {}
}
