/*
 * Builds a hover panel for one enemy: portrait, then name and level, health and damage lines.
 * CreateNew sets the enemy and the removal rule before PopulatePanel runs, because PopulatePanel
 * reads the enemy to draw the portrait and fill the text.
 */
using UnityEngine;
using System;

/// <summary>
/// The tab showing an enemy under the mouse: its portrait, level, health, damage and traits. It
/// goes when the mouse moves over another grid square.
/// </summary>
public class EnemyInfoPanel : InfoPanelBase {
	protected EnemyBase enemy;
	protected TextMeshBase nameText;
	protected TextMeshBase healthText;
	protected TextMeshBase damageText;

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
		SetBackground(SpriteLoader.GetSpriteLoader().CreatePaperSprite(6.6666665f, 3f, 1));
		SpriteBase portrait = enemy.GetPortrait(2f, 2f);
		AddChild(portrait);
		portrait.LocalPosition = new Vector3(0.4f, 0.5f, -0.1f);

		nameText = AddLine(0);
		healthText = AddLine(1);
		damageText = AddLine(2);
		// This has to come after the three AddLine calls, because RefreshPanel writes into all
		// three text fields.
		RefreshPanel();
	}

	protected TextMeshBase AddLine(int _line) {
		TextMeshBase line = TextMeshBase.CreateNew("fonts/DDcalli_18", TextManager.DefaultTextColour);
		AddChild(line);
		line.LocalPosition = new Vector3(2.8f, Height - 0.3f - _line * 0.6f, -0.1f);
		return line;
	}

	public override void RefreshPanel() {
		nameText.Text = enemy.Name + " (level " + enemy.Level + ")";
		healthText.Text = "HP " + enemy.Health + "/" + enemy.HealthMax;
		damageText.Text = "Damage " + enemy.Damage;
		base.RefreshPanel();
	}
}
