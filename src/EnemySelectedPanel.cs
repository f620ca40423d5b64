/// <summary>
/// Names of the selected-enemy panel's interaction types, as the tutorial reads them.
/// </summary>
public static class EnemySelectedPanel {
	public static class InteracionMethod {
		public const EnemyPanelInteractionType Button = EnemyPanelInteractionType.Button;
	}
}
