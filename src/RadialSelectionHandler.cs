using System;
using System.Collections.Generic;

/// <summary>
/// Present while the radial menu is open on a grid cell; closing the menu removes it.
/// </summary>
public class RadialSelectionHandler : GameEventHandler
{
	protected GridPos gridPos;
	protected RadialTargetType targetType;

	public RadialSelectionHandler(GridPos _gridPos, RadialTargetType _targetType)
		: base(800)
	{
		gridPos = _gridPos;
		targetType = _targetType;
		typeList.Add(typeof(CloseRadialSelectionEvent));
		typeList.Add(typeof(InventoryTryUseItemEvent));
	}

	public GridPos GridPos
	{
		get { return gridPos; }
	}

	public RadialTargetType TargetType
	{
		get { return targetType; }
	}

	/// <summary>
	/// Builds the menu of what can be used on the target: a button for each inventory item that
	/// can, which uses it, and one to cancel; each closes the menu.
	/// </summary>
	public override void PreAdditionHook()
	{
		GridLevel level = GameManager.gridManager.CurrentGrid;
		List<ButtonBase> buttons = new List<ButtonBase>();
		foreach (InventoryItem item in GameManager.player.Inventory.GetAllItems())
		{
			if (targetType == RadialTargetType.Enemy ? item.CanBeUsedOnEnemy(level.GetEnemy(gridPos.x, gridPos.y))
				: targetType == RadialTargetType.Player ? item.CanBeUsedOnPlayer()
				: targetType == RadialTargetType.Wall ? item.CanBeUsedOnWalls() : item is TranslocationSealItem)
			{
				ButtonBase button = PaperTextButton.CreateNew(3f, 1.1f, item.Name, 1);
				button.AddEvent(InputEventType.MouseRelease, typeof(InventoryTryUseItemEvent), GameManager.player.Inventory.GetSlot(item), item);
				buttons.Add(button);
			}
		}
		buttons.Add(PaperTextButton.CreateNew(3f, 1.1f, TextManager.getTextManager().GetText("RadialMenu_Cancel"), 1));
		foreach (ButtonBase button in buttons)
			button.AddEvent(InputEventType.MouseRelease, typeof(CloseRadialSelectionEvent));
		ChoicePanel.CreateNew("", buttons, SpriteLoader.GetSpriteLoader().CreateBlankSprite(0f, 0f), ImageAlign.left);
	}

	/// <summary>
	/// A glyph used from the menu is cast on the target once it is aimed.
	/// </summary>
	public virtual void ProcessGameEvent(InventoryTryUseItemEvent _event)
	{
		if (_event.item is GlyphItem && targetType != RadialTargetType.Player)
			EventManager.AddEventAtEndOfQueue(new GridClickEvent(gridPos));
	}

	public virtual void ProcessGameEvent(CloseRadialSelectionEvent _event)
	{
		EventManager.RemoveHandler(this);
	}
}
