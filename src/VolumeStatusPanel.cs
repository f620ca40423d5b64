using UnityEngine;

/// <summary>
/// A note in the screen's top corner that shows the master volume for a moment after it changes.
/// There is at most one.
/// </summary>
public class VolumeStatusPanel : InfoPanelBase {
	protected const float ShowTime = 2f;

	protected static VolumeStatusPanel instance;

	protected TextMeshBase volumeText;
	protected float showTimer;

	public VolumeStatusPanel() : base() {}

	public static bool Exists {
		get { return instance != null; }
	}

	/// <summary>
	/// Returns the panel, making it (hidden) the first time.
	/// </summary>
	public static VolumeStatusPanel CreateNew() {
		if (instance == null) {
			instance = new GameObject("VolumeStatusPanel").AddComponent<VolumeStatusPanel>();
			instance.volumeText = TextMeshBase.CreateNew("fonts/DDcalli_18", TextManager.DefaultTextColour);
			instance.AddChild(instance.volumeText);
			instance.Visible = false;
		}
		return instance;
	}

	/// <summary>
	/// Shows the current volume and starts the timer that hides it again.
	/// </summary>
	public override void RefreshPanel() {
		volumeText.Text = "Volume: " + Mathf.RoundToInt(AudioListener.volume * 100f) + "%";
		SetBackground(SpriteLoader.GetSpriteLoader().CreateSmallPaperSprite(volumeText.Width + 1f, volumeText.Height + 0.6f, 0));
		volumeText.LocalPosition = new Vector3(0.5f, Height - 0.3f, -0.1f);
		Vector3 center = Camera.main != null ? Camera.main.transform.position : Vector3.zero;
		float halfHeight = Camera.main != null ? Camera.main.orthographicSize : 10f;
		transform.position = new Vector3(center.x - Width / 2f, center.y + halfHeight - Height - 0.2f, -25f);
		Visible = true;
		showTimer = ShowTime;
		base.RefreshPanel();
	}

	public override void Update() {
		if (showTimer > 0f) {
			showTimer -= Time.deltaTime;
			if (showTimer <= 0f) {
				Visible = false;
			}
		}
	}

	public void OnDestroy() {
		if (instance == this) {
			instance = null;
		}
	}
}
