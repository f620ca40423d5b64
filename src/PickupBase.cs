using UnityEngine;
using System;

/// <summary>
/// Something lying on a grid block. pickupEventType, when set, is the event raised when the
/// player interacts with it; its first constructor takes the pickup.
/// </summary>
public class PickupBase
{
	public int gridX;
	public int gridY;
	public Type pickupEventType;

	protected int spriteNumber;
	protected GridLevel parentLevel;
	protected SpriteBase graphic;

	public PickupBase(Type _pickupEventType, int _spriteNumber)
	{
		pickupEventType = _pickupEventType;
		spriteNumber = _spriteNumber;
		gridX = -1;
		gridY = -1;
	}

	public GridLevel ParentLevel
	{
		get { return parentLevel; }
	}

	public SpriteBase Graphic
	{
		get { return graphic; }
	}

	/// <summary>
	/// Puts the pickup on a block and, when it has a sprite (number 0 or more), draws it there.
	/// </summary>
	public void PlaceInGrid(GridLevel _level, int _x, int _y)
	{
		parentLevel = _level;
		gridX = _x;
		gridY = _y;
		_level.AddPickup(_x, _y, this);
		if (spriteNumber >= 0)
		{
			graphic = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(spriteNumber, 1f, 1f);
			_level.AddChild(graphic);
			graphic.transform.localPosition = new Vector3(_x, _y, -0.2f);
		}
	}

	/// <summary>
	/// Removes the pickup's sprite and takes it off its block.
	/// </summary>
	public void Kill()
	{
		parentLevel.RemovePickup(gridX, gridY, this);
		if (graphic != null)
		{
			graphic.Destroy();
			graphic = null;
		}
	}

	public virtual InfoPanelBase CreateInfoPanel()
	{
		return PickupInfoPanel.CreateNew(this);
	}
}
