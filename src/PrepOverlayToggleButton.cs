using System;
using UnityEngine;

/// <summary>
/// A 1x1 toggle button for a race, class or preparation slot, with an icon laid over its frame.
/// It keeps the race/class type, slot type, item type and cost it stands for.
/// </summary>
public class PrepOverlayToggleButton : ToggleButton
{
	/// <summary>
	/// First frame of each kind on the button sheet: normal, mouse-over, clicked, disabled.
	/// </summary>
	const int raceFrames	= 73728;
	const int classFrames	= 73732;
	const int prepFrames	= 73736;

	public Type raceClassType;
	public Type slotType;
	public Type itemType;

	protected SpriteBase overlayIcon;
	protected int cost;
	protected PrepType prepType;

	public SpriteBase OverlayIcon
	{
		get { return overlayIcon; }
		set
		{
			if (overlayIcon != null)
			{
				RemoveChild(overlayIcon);
			}
			overlayIcon = value;
			if (overlayIcon != null)
			{
				AddChild(overlayIcon);
				overlayIcon.transform.localPosition = new Vector3(0f, 0f, -0.01f);
			}
		}
	}

	public int Cost { get { return cost; } set { cost = value; } }

	public static PrepOverlayToggleButton CreateNew(PrepType _type)
	{
		GameObject go = new GameObject("PrepOverlayToggleButton");
		PrepOverlayToggleButton button = go.AddComponent<PrepOverlayToggleButton>();
		button.prepType = _type;

		ButtonAttach buttonAttach = go.AddComponent<ButtonAttach>();
		BoxCollider collider = go.AddComponent<BoxCollider>();
		collider.size = new Vector3(1f, 1f, 0.1f);
		collider.center = new Vector3(0.5f, 0.5f, 0f);
		button.buttonAttachment = buttonAttach;
		buttonAttach.Button = button;

		int frames = _type == PrepType.Race ? raceFrames : (_type == PrepType.Class ? classFrames : prepFrames);
		SpriteLoader loader = SpriteLoader.GetSpriteLoader();
		button.SetSprites(loader.GetSpriteFromNumber(frames, 1f, 1f),
						  loader.GetSpriteFromNumber(frames + 1, 1f, 1f),
						  loader.GetSpriteFromNumber(frames + 2, 1f, 1f),
						  loader.GetSpriteFromNumber(frames + 3, 1f, 1f));
		button.Width = 1f;
		button.Height = 1f;
		return button;
	}

	/// <summary>
	/// Hangs the button in a daily preparation pool.
	/// </summary>
	public void SetParent(DailyPreparationPool _pool)
	{
		RemoveFromParent();
		_pool.AddChild(this);
	}

	/// <summary>
	/// Takes the button out of whatever object holds it.
	/// </summary>
	public void RemoveFromParent()
	{
		if (transform.parent == null)
		{
			return;
		}
		DDGameObject parent = transform.parent.GetComponent<DDGameObject>();
		if (parent != null)
		{
			parent.RemoveChild(this);
		}
		else
		{
			transform.parent = null;
		}
	}

	public override void LookDisabled()
	{
		base.LookDisabled();
		if (overlayIcon != null)
		{
			overlayIcon.SetColor(Color.gray);
		}
	}

	public override void LookEnabled()
	{
		base.LookEnabled();
		if (overlayIcon != null)
		{
			overlayIcon.SetColor(Color.white);
		}
	}
}
