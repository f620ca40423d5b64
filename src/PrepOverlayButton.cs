using UnityEngine;

/// <summary>
/// A 1x1 button for a class or preparation in a building panel, with an icon laid over its frame.
/// A greyed-out button shows a class the building does not offer.
/// </summary>
public class PrepOverlayButton : ButtonBase
{
	const int raceFrames	= 73728;
	const int classFrames	= 73732;
	const int prepFrames	= 73736;

	public PlayerClass classType;
	public bool greyedOut;

	protected SpriteBase overlayIcon;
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

	public static PrepOverlayButton CreateNew(PrepType _type)
	{
		GameObject go = new GameObject("PrepOverlayButton");
		PrepOverlayButton button = go.AddComponent<PrepOverlayButton>();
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

	public void ChangeOverlayIcon(int _spriteNumber)
	{
		ChangeOverlayIcon(_spriteNumber, 0f);
	}

	public void ChangeOverlayIcon(int _spriteNumber, float _hueShift)
	{
		if (overlayIcon == null)
		{
			OverlayIcon = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(_spriteNumber, 1f, 1f, _hueShift);
		}
		else
		{
			overlayIcon.ChangeSpriteTo(_spriteNumber, _hueShift);
		}
	}

	/// <summary>
	/// A greyed-out button keeps its grey icon on mouse-out.
	/// </summary>
	public override void MouseOut()
	{
		base.MouseOut();
		if (overlayIcon != null && greyedOut)
		{
			overlayIcon.SetColor(Color.gray);
		}
	}
}
