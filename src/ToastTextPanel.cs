/*
 * Builds a paged toast: CreateNew parents the heading and every page to the toast, hides all the
 * pages, then shows page 0. Each Action marks the current page done, hides it and shows the next
 * page. After the last page, Action passes to the base toast.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A toast with a heading and pages shown one at a time; each action turns to the next page.
/// </summary>
public class ToastTextPanel : ToastPanelBase {
	protected TextMeshBase heading;
	protected List<ToastInfoPanelBase> pages;
	protected int pageIndex;
	protected SpriteBase background;

	public ToastTextPanel() : base() {}

	public override ToastInfoPanelBase InfoPanel {
		// Null once pageIndex is not below the page count.
		get { return pageIndex < pages.Count ? pages[pageIndex] : null; }
	}

	public static ToastTextPanel CreateNew(string _heading, List<ToastInfoPanelBase> _pages) {
		ToastTextPanel toast = new GameObject("ToastTextPanel - " + _heading).AddComponent<ToastTextPanel>();
		toast.pages = _pages;
		toast.heading = TextMeshBase.CreateNew("fonts/PortCred_20", Color.black);
		toast.heading.Text = _heading;
		toast.AddChild(toast.heading);
		foreach (ToastInfoPanelBase page in _pages) {
			toast.AddChild(page);
			page.Visible = false;
		}
		toast.transform.position = new Vector3(-6.5f, -20f, -10f);
		toast.ShowPage(0);
		return toast;
	}

	/// <summary>
	/// Shows one page under the heading and sizes the paper around them.
	/// </summary>
	protected void ShowPage(int _index) {
		pageIndex = _index;
		ToastInfoPanelBase page = pages[_index];
		page.Visible = true;
		page.LocalPosition = new Vector3(0.6f, 0.6f, -0.1f);

		// The page sits at x 0.6, so 1.2 leaves equal side margins. For a 4 by 3 page and a 0.5
		// heading, the size is 5.2 by 5.0 and the heading sits at y 4.5.
		width = page.Width + 1.2f;
		height = page.Height + heading.Height + 1.5f;
		heading.LocalPosition = new Vector3((width - heading.Width) / 2f, height - 0.5f, -0.1f);

		// The paper is sized to the page, so it is rebuilt for every page rather than resized.
		if (background != null) {
			RemoveChild(background);
			background.Destroy();
		}
		background = SpriteLoader.GetSpriteLoader().CreateSmallPaperSprite(width, height, 0);
		AddChild(background);
		background.LocalPosition = Vector3.zero;
	}

	public override void Action() {
		// The last page also gets PageDone before the base Action runs.
		pages[pageIndex].PageDone();
		if (pageIndex + 1 < pages.Count) {
			pages[pageIndex].Visible = false;
			ShowPage(pageIndex + 1);
		} else {
			base.Action();
		}
	}
}
