using UnityEngine;
using System;

/// <summary>
/// The tab showing an enemy under the mouse: its portrait, level, health, damage and traits. It
/// goes when the mouse moves over another grid square.
/// </summary>
public class EnemyInfoPanel : InfoPanelBase {
	protected EnemyBase enemy;

	public EnemyInfoPanel() : base() {}

	public EnemyBase Enemy {
		get { return enemy; }
	}

	public static EnemyInfoPanel CreateNew(EnemyBase _enemy) {
		EnemyInfoPanel panel = new GameObject("EnemyInfoPanel").AddComponent<EnemyInfoPanel>();
		panel.enemy = _enemy;
		panel.RemoveOn = RemoveOnEnum.MouseGridEvent;
		panel.PopulatePanel();
		return panel;
	}

	protected override void PopulatePanel() {
		throw new NotImplementedException("J37");
	}
}
