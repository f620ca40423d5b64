using UnityEngine;

/// <summary>
/// The strip of the dungeon screen where the player's effects are listed.
/// </summary>
public class EffectsPanel : InfoPanelBase {
	public EffectsPanel() : base() {}

	public static EffectsPanel CreateNew() {
		EffectsPanel panel = new GameObject("EffectsPanel").AddComponent<EffectsPanel>();
		panel.Width = 6.6666665f;
		panel.Height = 1.3333334f;
		panel.transform.position = new Vector3(20.066668f, 8.5f, -2.5f);
		return panel;
	}
}
