using Common;

/// <summary>
/// Shows an enemy's info panel.
/// </summary>
public class UIShowEnemyInfoPanelEvent : GameEvent
{
	public EnemyBase enemy;

	public UIShowEnemyInfoPanelEvent(EnemyBase _enemy)
	{
		enemy = _enemy;
		storeEvent = false;
	}
}
