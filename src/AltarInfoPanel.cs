using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The tab of an altar: its god, the boons on offer as BoonButtons and the piety they cost.
/// </summary>
public class AltarInfoPanel : InfoPanelBase {
	public AltarInteraction altar;
	protected List<BoonButton> boonButtons = new List<BoonButton>();

	public AltarInfoPanel() : base() {}

	public static AltarInfoPanel CreateNew(AltarInteraction _altar) {
		AltarInfoPanel panel = new GameObject("AltarInfoPanel").AddComponent<AltarInfoPanel>();
		panel.altar = _altar;
		panel.RemoveOn = RemoveOnEnum.MoveEvent;
		panel.PopulatePanel();
		return panel;
	}

	/// <summary>
	/// The altar of the god worshipped (and the Pactmaker's) offers its boons; any other altar
	/// offers worship, or conversion when another god is worshipped; either reopens the panel on the
	/// altar's tile. Every altar can be desecrated.
	/// </summary>
	protected override void PopulatePanel() {
		GodBase god = altar.god;
		SetBackground(SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(god.AltarPanelBackgroundSpriteNumber, 6.9333334f, 9.6f));
		TextMeshBase title = TextMeshBase.CreateNew();
		AddChild(title);
		title.Width = 5.6f;
		title.Text = god.Name;
		title.transform.localPosition = new Vector3(0.55f, Height - 0.5f, -1f);

		float y = Height - 2f;
		BaseGodHandler worshipped = EventManager.GetHandlerByType<GodHandler>().CurrentGodHandler;
		if (EventManager.GetHandlerByType(god.HandlerType) != null) {
			for (int i = 0; i < god.Boons.Count; i++) {
				BoonButton boonButton = BoonButton.CreateNew(this);
				boonButton.SetBoon(god.Boons[i]);
				boonButtons.Add(boonButton);
				boonButton.transform.localPosition = new Vector3(1f + (i % 4) * 1.4f, y - (i / 4) * 2f, -1f);
			}
		}
		else if (worshipped == null) {
			TextButton worshipButton = TextButton.CreateNew(5.6f, 1f, god.WorshipBoon.name);
			worshipButton.AddEvent(InputEventType.MouseRelease, typeof(WorshipGodEvent), god.HandlerType, god);
			worshipButton.AddEvent(InputEventType.MouseRelease, typeof(PickupRefreshEvent));
			worshipButton.AddEvent(InputEventType.MouseRelease, typeof(MoveEvent), altar.gridX, altar.gridY, false);
			AddChild(worshipButton);
			worshipButton.transform.localPosition = new Vector3(0.55f, 1.7f, -1f);
		}
		else {
			TextButton convertButton = TextButton.CreateNew(5.6f, 1f, god.ConvertBoon.name + " (" + god.GetConvertCost() + ")");
			convertButton.AddEvent(InputEventType.MouseRelease, typeof(ConvertGodEvent), god.HandlerType, god, god.GetConvertCost());
			convertButton.AddEvent(InputEventType.MouseRelease, typeof(PickupRefreshEvent));
			convertButton.AddEvent(InputEventType.MouseRelease, typeof(MoveEvent), altar.gridX, altar.gridY, false);
			AddChild(convertButton);
			convertButton.transform.localPosition = new Vector3(0.55f, 1.7f, -1f);
		}
		TextButton desecrateButton = TextButton.CreateNew(5.6f, 1f, god.DesecrateBoon.name);
		desecrateButton.AddEvent(InputEventType.MouseRelease, typeof(AltarSmashEvent), GameManager.player, altar, true);
		AddChild(desecrateButton);
		desecrateButton.transform.localPosition = new Vector3(0.55f, 0.5f, -1f);
	}

	/// <summary>
	/// The boons as the god holds them now: taken ones and costs that rose.
	/// </summary>
	public override void RefreshPanel() {
		for (int i = 0; i < boonButtons.Count; i++) {
			boonButtons[i].SetBoon(altar.god.Boons[i]);
		}
		base.RefreshPanel();
	}
}
