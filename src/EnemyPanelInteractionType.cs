/// <summary>
/// How the player acted on the selected enemy's panel.
/// </summary>
public enum EnemyPanelInteractionType {
	Button
}
