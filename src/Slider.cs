using UnityEngine;

/// <summary>
/// A slider knob on a horizontal track of the slider's width; its value runs from 0 at the left
/// to 1 at the right. While held it follows the mouse.
/// </summary>
public class Slider : DDGameObject {
	protected float value;
	protected bool dragging;

	public Slider() : base() {}

	public float Value {
		get { return value; }
	}

	public bool Dragging {
		get { return dragging; }
	}

	public void ClickSlider() {
		dragging = true;
	}

	public void ReleaseSlider() {
		dragging = false;
	}

	public void MoveSlider(float _change) {
		value = Mathf.Max(0f, Mathf.Min(1f, value + _change));
	}

	public override void Update() {
		if (dragging && Camera.main != null && Width > 0f) {
			Vector3 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			value = Mathf.Max(0f, Mathf.Min(1f, (mouse.x - transform.position.x) / Width));
		}
	}
}
