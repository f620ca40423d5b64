/*
 * Draws the player's summary on a paper background: a blank 2 by 2 portrait sprite beside four
 * text lines for level, health, mana and gold, rewritten from the player every frame. CreateNew
 * sets the player before PopulatePanel builds anything, and RefreshPanel reads all four stats from
 * that player.
 */
using UnityEngine;

/// <summary>
/// The dungeon screen's player summary: the portrait, level, health, mana and gold.
/// </summary>
public class PlayerInfoPanel : InfoPanelBase {
	protected InterfaceManager manager;
	protected PlayerObject player;
	protected SpriteBase portrait;
	protected TextMeshBase levelText;
	protected TextMeshBase healthText;
	protected TextMeshBase manaText;
	protected TextMeshBase goldText;

	public PlayerInfoPanel() : base() {}

	/// <summary>
	/// The portrait's rectangle in world space, for mouse checks.
	/// </summary>
	public Rect PortraitRect {
		get {
			Vector3 pos = portrait.transform.position;
			// The rectangle starts at the portrait's world position and spans the portrait's width
			// and height.
			return new Rect(pos.x, pos.y, portrait.Width, portrait.Height);
		}
	}

	public static PlayerInfoPanel CreateNew(InterfaceManager _manager, PlayerObject _player) {
		PlayerInfoPanel panel = new GameObject("PlayerInfoPanel").AddComponent<PlayerInfoPanel>();
		panel.manager = _manager;
		panel.player = _player;
		panel.PopulatePanel();
		return panel;
	}

	protected override void PopulatePanel() {
		SetBackground(SpriteLoader.GetSpriteLoader().CreatePaperSprite(6.6666665f, 3f, 1));
		// Left blank here; nothing in this panel draws into it.
		portrait = SpriteLoader.GetSpriteLoader().CreateBlankSprite(2f, 2f, false);
		AddChild(portrait);
		portrait.LocalPosition = new Vector3(0.4f, 0.5f, -0.1f);

		levelText = AddLine(0);
		healthText = AddLine(1);
		manaText = AddLine(2);
		goldText = AddLine(3);
	}

	protected TextMeshBase AddLine(int _line) {
		TextMeshBase line = TextMeshBase.CreateNew("fonts/DDcalli_18", TextManager.DefaultTextColour);
		AddChild(line);
		line.LocalPosition = new Vector3(2.8f, Height - 0.3f - _line * 0.6f, -0.1f);
		return line;
	}

	public override void RefreshPanel() {
		levelText.Text = "Level " + player.Level;
		healthText.Text = "HP " + player.Health + "/" + player.HealthMax;
		manaText.Text = "MP " + player.Mana + "/" + player.ManaMax;
		goldText.Text = "Gold " + player.Gold;
		// The texts are rewritten before the base refresh runs.
		base.RefreshPanel();
	}

	// Nothing else refreshes the summary, so it follows the player every frame.
	public override void Update() {
		RefreshPanel();
	}
}
