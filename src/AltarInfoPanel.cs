using UnityEngine;
using System;

/// <summary>
/// The tab of an altar: its god, the boons on offer as BoonButtons and the piety they cost.
/// </summary>
public class AltarInfoPanel : InfoPanelBase {
	public AltarInteraction altar;

	public AltarInfoPanel() : base() {}

	public static AltarInfoPanel CreateNew(AltarInteraction _altar) {
		AltarInfoPanel panel = new GameObject("AltarInfoPanel").AddComponent<AltarInfoPanel>();
		panel.altar = _altar;
		panel.RemoveOn = RemoveOnEnum.MoveEvent;
		panel.PopulatePanel();
		return panel;
	}

	protected override void PopulatePanel() {
		throw new NotImplementedException("J58");
	}
}
