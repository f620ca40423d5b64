using UnityEngine;

/// <summary>
/// One line of the run-setup panel's preparation list: the slot's icon, its name and its cost,
/// clickable to jump to the building that holds it.
/// </summary>
public class PreparationLine
{
	public DDGameObject baseObject;

	protected float width;
	protected SpriteBase icon;
	protected TextMeshBase nameText;
	protected TextMeshBase costText;
	protected ButtonBase button;

	public PreparationLine(float _width, CurrentCharPanel _panel)
	{
		width = _width;
		baseObject = DDGameObject.CreateNew(_width, 0.6f);
		baseObject.name = "PreparationLine";
		_panel.AddChild(baseObject);

		icon = SpriteLoader.GetSpriteLoader().CreateBlankSprite(0.6f, 0.6f, false);
		button = ButtonBase.CreateNew(0.6f, 0.6f, icon);
		baseObject.AddChild(button);
		button.transform.localPosition = new Vector3(0f, 0f, -0.1f);

		nameText = TextMeshBase.CreateNew("fonts/PortCred_16");
		baseObject.AddChild(nameText);
		nameText.DefaultColor = TextManager.DefaultTextColour;
		nameText.transform.localPosition = new Vector3(0.7f, 0.6f, -0.1f);

		costText = TextMeshBase.CreateNew("fonts/PortCred_16");
		baseObject.AddChild(costText);
		costText.DefaultColor = TextManager.DefaultTextColour;

		baseObject.MoveOffScreen();
	}

	/// <summary>
	/// Shows _slot: its icon, name and cost; a click selects the building it belongs to.
	/// </summary>
	public void SetBuildingSlot(BuildingSlot _slot)
	{
		if (_slot.GetSpriteNumber() > -1)
		{
			button.normalSprite.ChangeSpriteTo(_slot.GetSpriteNumber(), _slot.GetHueShift());
		}
		button.ToolTip = _slot.ToolTip;
		button.ClearAllEvents();
		foreach (BuildingBase building in KingdomManager.kingdom.Buildings)
		{
			if (building.CurrentPrep == _slot)
			{
				button.AddEvent(InputEventType.MouseRelease, typeof(SelectPrepBuildingEvent), building);
			}
		}

		nameText.Text = _slot.ListText;
		costText.Text = _slot.Cost.ToString();
		costText.transform.localPosition = new Vector3(width - costText.Width, 0.6f, -0.1f);
	}
}
