using UnityEngine;

/// <summary>
/// One page of a ToastTextPanel: a wrapped text, sometimes with an image above it.
/// </summary>
public class ToastInfoPanelBase : DDGameObject {
	protected const float PageWidth = 12f;

	protected TextMeshBase text;
	protected SpriteBase image;

	public ToastInfoPanelBase() : base() {}

	/// <summary>
	/// Where the page's bottom edge is headed: its toast's target.
	/// </summary>
	public float TargetYPos {
		get {
			ToastPanelBase toast = transform.parent != null ? transform.parent.GetComponent<ToastPanelBase>() : null;
			return toast != null ? toast.TargetYPos + transform.localPosition.y : transform.position.y;
		}
	}

	/// <summary>
	/// Lays out the text under the optional image and sizes the page to fit.
	/// </summary>
	protected void Setup(string _text, SpriteBase _image) {
		text = TextMeshBase.CreateNew("fonts/DDcalli_18", TextManager.DefaultTextColour);
		text.Width = PageWidth;
		text.Text = _text;
		AddChild(text);
		text.LocalPosition = new Vector3((PageWidth - text.Width) / 2f, text.Height, -0.1f);

		float pageHeight = text.Height;
		image = _image;
		if (image != null) {
			AddChild(image);
			image.LocalPosition = new Vector3((PageWidth - image.Width) / 2f, pageHeight + 0.3f, -0.1f);
			pageHeight += image.Height + 0.3f;
		}
		width = PageWidth;
		height = pageHeight;
	}

	/// <summary>
	/// Called when the toast moves past this page.
	/// </summary>
	public virtual void PageDone() {
	}
}
