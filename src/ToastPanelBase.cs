using UnityEngine;

/// <summary>
/// A toast of the kingdom: a paper card that slides to the y position ToastManager gives it.
/// A click (ToastManager.ToastAction) shows its next page; after the last it asks to be removed,
/// slides away and is destroyed.
/// </summary>
public class ToastPanelBase : DDGameObject {
	protected const float SlideSpeed = 40f;

	protected float targetYPos = -20f;
	protected int sortingBais;
	protected bool toDestroy;

	public ToastPanelBase() : base() {}

	public float TargetYPos {
		get { return targetYPos; }
	}

	/// <summary>
	/// Added to the queue order; ToastComparer sorts the queue by it.
	/// </summary>
	public int SortingBais {
		get { return sortingBais; }
		set { sortingBais = value; }
	}

	/// <summary>
	/// The page on show, if the toast has pages.
	/// </summary>
	public virtual ToastInfoPanelBase InfoPanel {
		get { return null; }
	}

	public void SetTarget(float _y) {
		targetYPos = _y;
	}

	public void SetToDestroy() {
		toDestroy = true;
		targetYPos = -20f - Height;
	}

	/// <summary>
	/// The base toast has a single page, so an action removes it.
	/// </summary>
	public virtual void Action() {
		EventManager.AddEvent(new UIToastRemoveEvent(this));
	}

	public override void Update() {
		Vector3 pos = transform.position;
		float step = SlideSpeed * Time.deltaTime;
		float y = Mathf.Abs(targetYPos - pos.y) <= step ? targetYPos : pos.y + Mathf.Sign(targetYPos - pos.y) * step;
		transform.position = new Vector3(pos.x, y, pos.z);
		if (toDestroy && y == targetYPos) {
			Destroy();
		}
	}
}
