using UnityEngine;

/// <summary>
/// Moves its children by a named animation clip (a jiggle or bounce). The clip is played as a
/// vertical bounce of its length; with _loop it repeats.
/// </summary>
public class AnimTransform : DDGameObject {
	protected const float ClipLength = 1f;
	protected const float Amplitude = 0.1f;

	protected string clipName;
	protected bool loop;
	protected bool hideWhenStopped;
	protected bool playing;
	protected float delay;
	protected float time;
	protected float lastOffset;

	public AnimTransform() : base() {}

	public static AnimTransform CreateNew(string _clipName, bool _loop, bool _hideWhenStopped) {
		return CreateNew(_clipName, _loop, _hideWhenStopped, false);
	}

	/// <summary>
	/// With _startHidden the object stays hidden until it plays.
	/// </summary>
	public static AnimTransform CreateNew(string _clipName, bool _loop, bool _hideWhenStopped, bool _startHidden) {
		AnimTransform anim = new GameObject("AnimTransform - " + _clipName).AddComponent<AnimTransform>();
		anim.clipName = _clipName;
		anim.loop = _loop;
		anim.hideWhenStopped = _hideWhenStopped;
		if (_startHidden) {
			anim.Visible = false;
		}
		return anim;
	}

	/// <summary>
	/// Starts the clip after _delay seconds; _restart plays it from its start.
	/// </summary>
	public void Play(float _delay, bool _restart) {
		delay = _delay;
		if (_restart) {
			time = 0f;
		}
		playing = true;
		Visible = true;
	}

	public override void Update() {
		if (!playing) {
			return;
		}
		if (delay > 0f) {
			delay -= Time.deltaTime;
			return;
		}
		time += Time.deltaTime;
		if (time >= ClipLength && !loop) {
			playing = false;
			time = 0f;
			if (hideWhenStopped) {
				Visible = false;
			}
		}
		float y = Amplitude * Mathf.Abs(Mathf.Sin(time * (float)System.Math.PI / ClipLength));
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(pos.x, pos.y - lastOffset + y, pos.z);
		lastOffset = y;
	}
}
