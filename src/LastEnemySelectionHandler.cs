/// <summary>
/// Remembers the enemy the player last selected; present only while one is selected. The
/// selection ends when the enemy dies or leaves the level.
/// </summary>
public class LastEnemySelectionHandler : GameEventHandler
{
	protected EnemyBase enemy;

	public LastEnemySelectionHandler(GridPos _pos)
		: base(1)
	{
		enemy = GameManager.gridManager.CurrentGrid.GetEnemy(_pos.x, _pos.y);
		typeList.Add(typeof(EnemyDeathEvent));
		typeList.Add(typeof(EnemyQuietRemoveEvent));
	}

	public EnemyBase Enemy
	{
		get { return enemy; }
	}

	/// <summary>
	/// The selected enemy's panel opens with the selection.
	/// </summary>
	public override void PreAdditionHook()
	{
		GameManager.interfaceManager.PanelStack.AddPanel(enemy.CreateInfoPanel(false), true);
	}

	public void UnselectEnemy()
	{
		EventManager.RemoveHandler(this);
		EventManager.AddEvent(new CloseSelectedPanelEvent());
	}

	public virtual void ProcessGameEvent(EnemyDeathEvent _event)
	{
		if (_event.enemy == enemy)
		{
			UnselectEnemy();
		}
	}

	public virtual void ProcessGameEvent(EnemyQuietRemoveEvent _event)
	{
		if (_event.enemy == enemy)
		{
			UnselectEnemy();
		}
	}
}
