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
	protected TextMeshBase descriptionText;
	protected PaperTextButton chooseButton;
	protected PaperTextButton closeButton;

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
		SetBackground(SpriteLoader.GetSpriteLoader().CreateSmallPaperSprite(7f, 4.5f));
		descriptionText = TextMeshBase.CreateNew();
		descriptionText.DefaultColor = TextDefaultColor;
		descriptionText.Width = 6f;
		AddChild(descriptionText);
		descriptionText.transform.localPosition = new Vector3(0.5f, 4f, -0.1f);
		chooseButton = PaperTextButton.CreateNew(3f, 1f, string.Empty, 0);
		AddChild(chooseButton);
		chooseButton.transform.localPosition = new Vector3(3.5f, 0.5f, -0.1f);
		closeButton = PaperTextButton.CreateNew(2.5f, 1f, "Close", 1);
		AddChild(closeButton);
		closeButton.transform.localPosition = new Vector3(0.5f, 0.5f, -0.1f);
		closeButton.AddEvent(InputEventType.MouseRelease, typeof(UIClosePanelEvent), this);
		arrow = SpriteLoader.GetSpriteLoader().CreateBlankSprite(0.5f, 0.5f, false);
		AddChild(arrow);
		RefreshPanel();
	}

	/// <summary>
	/// Shows the slot's text; the choose button takes the slot, or drops it when its pool, the
	/// chosen potions or its building already hold it.
	/// </summary>
	public override void RefreshPanel()
	{
		descriptionText.Text = slot.ListText + "\n" + slot.ToolTip;
		chooseButton.ClearAllEvents();
		if (pool != null)
		{
			chooseButton.Text = pool.SelectedIndex == buttonIndex ? "Drop" : "Take";
			chooseButton.AddEvent(InputEventType.MouseRelease, typeof(ClickDailyPrepEvent), buttonIndex, slot, pool);
		}
		else if (witchPrep)
		{
			bool chosen = InfoCarrier.GetInfoCarrier().Preparations.Contains(slot);
			chooseButton.Text = chosen ? "Drop" : "Take";
			chooseButton.AddEvent(InputEventType.MouseRelease, typeof(SetPotionPrepEvent), slot, !chosen);
		}
		else
		{
			chooseButton.Text = building.CurrentPrep == slot ? "Drop" : "Take";
			chooseButton.AddEvent(InputEventType.MouseRelease, typeof(ClickSlotEvent), slot, building);
		}
		chooseButton.AddEvent(InputEventType.MouseRelease, typeof(UIClosePanelEvent), this);
		base.RefreshPanel();
	}

	/// <summary>
	/// Puts the arrow on the panel's _side edge, level with _target (a world position).
	/// </summary>
	public void SetArrow(Vector3 _target, AdvisorHandAppearanceEnum _side)
	{
		float x = _side == AdvisorHandAppearanceEnum.left ? transform.position.x - arrow.Width : transform.position.x + Width;
		arrow.transform.position = new Vector3(x, _target.y - arrow.Height / 2f, transform.position.z - 0.1f);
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
