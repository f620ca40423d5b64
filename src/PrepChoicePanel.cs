using System;
using UnityEngine;

/// <summary>
/// The window beside a preparation button that describes the slot and lets the player take or
/// drop it; an arrow points back at the button. The kingdom form works on a building's slot,
/// the daily form on a slot of a daily preparation pool.
/// </summary>
public class PrepChoicePanel : InfoPanelBase
{
	protected BuildingSlot slot;
	protected BuildingBase building;
	protected bool witchPrep;
	protected int buttonIndex;
	protected DailyPreparationPool pool;
	protected SpriteBase arrow;

	public static PrepChoicePanel CreateNew(BuildingSlot _slot, BuildingBase _building, bool _witchPrep)
	{
		GameObject go = new GameObject("PrepChoicePanel");
		PrepChoicePanel panel = (PrepChoicePanel)go.AddComponent(typeof(PrepChoicePanel));
		panel.slot = _slot;
		panel.building = _building;
		panel.witchPrep = _witchPrep;
		panel.PopulatePanel();
		return panel;
	}

	public static PrepChoicePanel CreateNew(int _buttonIndex, BuildingSlot _slot, DailyPreparationPool _pool, bool _witchPrep)
	{
		GameObject go = new GameObject("PrepChoicePanel");
		PrepChoicePanel panel = (PrepChoicePanel)go.AddComponent(typeof(PrepChoicePanel));
		panel.buttonIndex = _buttonIndex;
		panel.slot = _slot;
		panel.pool = _pool;
		panel.witchPrep = _witchPrep;
		panel.PopulatePanel();
		return panel;
	}

	protected override void PopulatePanel()
	{
		throw new NotImplementedException(pool != null ? "J31" : "J21");
	}

	public override void RefreshPanel()
	{
		throw new NotImplementedException(pool != null ? "J31" : "J21");
	}

	public override void PlayerInteract()
	{
		throw new NotImplementedException(pool != null ? "J31" : "J21");
	}

	/// <summary>
	/// Puts the arrow on the panel's _side edge, level with _target (a world position).
	/// </summary>
	public void SetArrow(Vector3 _target, AdvisorHandAppearanceEnum _side)
	{
		throw new NotImplementedException(pool != null ? "J31" : "J21");
	}

	/// <summary>
	/// Snaps the panel and its parts to whole pixels.
	/// </summary>
	public void NormalizePositions()
	{
		transform.localPosition = NormalisePixels(transform.localPosition);
		NormaliseAllPixels();
	}
}
