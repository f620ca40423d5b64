using UnityEngine;

/// <summary>
/// A window onto content taller than itself: scrolling moves the content up or down within its
/// range. While its scrollbar is held (ClickedDown) the content follows the mouse.
/// </summary>
public class ScrollGroup : DDGameObject {
	protected DDGameObject content;
	protected float scrollPosition;
	protected bool clickedDown;

	public ScrollGroup() : base() {}

	/// <summary>
	/// The object scrolled; it becomes a child, its top at the window's top.
	/// </summary>
	public DDGameObject Content {
		get { return content; }
		set {
			content = value;
			AddChild(content);
			scrollPosition = 0f;
			Scroll(0f);
		}
	}

	public bool ClickedDown {
		get { return clickedDown; }
		set { clickedDown = value; }
	}

	/// <summary>
	/// How far the content can move: its height beyond the window's.
	/// </summary>
	public float ScrollRange {
		get { return content != null ? Mathf.Max(0f, content.Height - Height) : 0f; }
	}

	/// <summary>
	/// Moves the content by _amount, kept within the range.
	/// </summary>
	public void Scroll(float _amount) {
		scrollPosition = Mathf.Max(0f, Mathf.Min(ScrollRange, scrollPosition + _amount));
		if (content != null) {
			content.LocalPosition = new Vector3(content.LocalPosition.x, Height - content.Height + scrollPosition, content.LocalPosition.z);
		}
	}

	/// <summary>
	/// The scrollbar runs the window's height: the mouse's height on it picks the position.
	/// </summary>
	public override void Update() {
		if (clickedDown && Camera.main != null && Height > 0f) {
			Vector3 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			float fraction = 1f - (mouse.y - transform.position.y) / Height;
			Scroll(fraction * ScrollRange - scrollPosition);
		}
	}
}
