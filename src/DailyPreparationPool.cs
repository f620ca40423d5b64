/*
 * Holds a fixed row of preparation toggle buttons that work as one group, and tracks which one is
 * selected. CreateNew builds the row once, at the requested size. Refresh redraws the toggle
 * states from SelectedIndex.
 */
using System;
using UnityEngine;

public class DailyPreparationPool : DDGameObject
{
	public DailyPreparationPool()
	{
	}

	public BuildingSlot SelectedSlot
	{
		get
		{
			return this.selectedSlot;
		}
		set
		{
			this.selectedSlot = value;
		}
	}

	/// <summary>
	/// Returns the internal array itself, so changes made by callers affect the pool.
	/// </summary>
	public PrepOverlayToggleButton[] GetButtons()
	{
		return this.prepButtons;
	}

	public static DailyPreparationPool CreateNew(int _poolSize)
	{
		GameObject gameObject = new GameObject("DailyPreparationPool").gameObject;
		DailyPreparationPool dailyPreparationPool = gameObject.AddComponent<DailyPreparationPool>();
		dailyPreparationPool.Setup(_poolSize);
		return dailyPreparationPool;
	}

	private void Setup(int _poolSize)
	{
		this.poolSize = _poolSize;
		this.prepButtons = new PrepOverlayToggleButton[this.poolSize];
		this.toggleGroup.FireToggleOff = false;
		// Buttons are spaced 1.5 apart along x. For example, the button at index 2 is shifted by
		// 3.
		for (int i = 0; i < this.poolSize; i++)
		{
			this.prepButtons[i] = PrepOverlayToggleButton.CreateNew(PrepType.Prep);
			this.prepButtons[i].OverlayIcon = SpriteLoader.GetSpriteLoader().CreateBlankSprite(1f, 1f, false);
			this.prepButtons[i].Visible = true;
			this.prepButtons[i].SetParent(this);
			this.prepButtons[i].transform.localPosition += new Vector3((float)i * 1.5f, 0f, 0f);
			this.toggleGroup.AddButton(this.prepButtons[i]);
		}
	}

	public bool HasPrepType(Type type)
	{
		for (int i = 0; i < this.poolSize; i++)
		{
			// LockerSlot never counts as present, even when a button holds it. A pool of size zero
			// always returns false.
			if (this.prepButtons[i].slotType == type && type != typeof(LockerSlot))
			{
				return true;
			}
		}
		return false;
	}

	public void Refresh()
	{
		// Clears every toggle, then turns on only the one at SelectedIndex. The default of -1
		// leaves them all off.
		for (int i = 0; i < this.poolSize; i++)
		{
			this.prepButtons[i].ToggledOn = false;
			if (this.SelectedIndex == i)
			{
				this.prepButtons[i].ToggledOn = true;
			}
			this.prepButtons[i].MouseOut();
		}
	}

	private int poolSize;

	private PrepOverlayToggleButton[] prepButtons;

	private BuildingSlot selectedSlot;

	public int SelectedIndex = -1;

	private ToggleButtonGroup toggleGroup = new ToggleButtonGroup();
}
