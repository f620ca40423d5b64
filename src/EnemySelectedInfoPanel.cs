using UnityEngine;
using System;

/// <summary>
/// The tab of the selected enemy: the enemy's info plus the item drawer and buttons to use items
/// on it. It stays until the selection changes.
/// </summary>
public class EnemySelectedInfoPanel : EnemyInfoPanel {
	public EnemySelectedInfoPanel() : base() {}

	public static new EnemySelectedInfoPanel CreateNew(EnemyBase _enemy) {
		EnemySelectedInfoPanel panel = new GameObject("EnemySelectedInfoPanel").AddComponent<EnemySelectedInfoPanel>();
		panel.enemy = _enemy;
		panel.RemoveOn = RemoveOnEnum.Never;
		panel.PopulatePanel();
		return panel;
	}

	/// <summary>
	/// Lets the panel's item buttons take clicks, or not while the drawer covers them.
	/// </summary>
	public void SetButtonInteraction(bool enabled) {
		foreach (ButtonBase button in GetComponentsInChildren<ButtonBase>()) {
			if (button.transform.parent == transform) {
				button.ButtonEnabled = enabled;
			}
		}
	}

	/// <summary>
	/// Shows the enemy's stats afresh once the drawer settles, after what was used on it.
	/// </summary>
	public void SetShadowEffects() {
		RefreshPanel();
	}
}
