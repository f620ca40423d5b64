/*
 * Animates a stat bar so that its shown value slides to a new target over time instead of jumping
 * there. CreateNew builds the layered bar sprites, the label text and a hidden hover box.
 * SetValueDestination records the start value, a target clamped to the bar's range, a delay and a
 * duration. After that, each Update counts down the delay and then the duration, interpolates
 * currentValue, copies it into previewValue and redraws through UpdateBar. When the time runs out,
 * the value snaps to the target and the optional finish event is queued once.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnimatedStatBarDisplay : StatBarDisplay
{
	/// <summary>
	/// Target of the running animation, always kept between 0 and maxValue by SetValueDestination.
	/// </summary>
	protected int destinationValue;
	/// <summary>
	/// Value the interpolation starts from. It is the currentValue at the moment
	/// SetValueDestination was called.
	/// </summary>
	protected int oldValue;
	/// <summary>
	/// Seconds of animation still left. Any value above zero means a target is pending, and
	/// IsAnimating reports true for that whole time, the delay included.
	/// </summary>
	protected float destinationDelta;
	/// <summary>
	/// Full duration, fixed when the animation starts and used as the interpolation denominator. It
	/// is never zero, because non-positive durations are raised to 0.01.
	/// </summary>
	protected float totalDelta;
	/// <summary>
	/// Seconds of delay still left. The duration does not start counting down until this reaches
	/// zero.
	/// </summary>
	protected float delayDelta;
	protected GameEvent animFinishEvent;
	/// <summary>
	/// Reset to false by SetValueDestination. The first Update after that only sets it to true and
	/// returns, so time starts counting on the following frame.
	/// </summary>
	protected bool animStarted;
	public bool IsAnimating
	{
		get
		{
			return destinationDelta > 0f;
		}
	}

	protected AnimatedStatBarDisplay()
	{
	}

	public static AnimatedStatBarDisplay CreateNew(int _maxValue, int _currentValue, float _width, float _height, Color _backgroundColor, Color _revealColor, Color _topColor, bool _autoUpdateText, bool _showMarkers, bool _showVerticalText)
	{
		GameObject gameObject = new GameObject();
		AnimatedStatBarDisplay animatedStatBarDisplay = (AnimatedStatBarDisplay)gameObject.AddComponent(typeof(AnimatedStatBarDisplay));
		animatedStatBarDisplay.Width = _width;
		animatedStatBarDisplay.Height = _height;
		animatedStatBarDisplay.currentValue = _currentValue;
		animatedStatBarDisplay.previewValue = _currentValue;
		animatedStatBarDisplay.maxValue = _maxValue;
		animatedStatBarDisplay.autoUpdateText = _autoUpdateText;
		animatedStatBarDisplay.showMarkers = _showMarkers;
		animatedStatBarDisplay.hoverPreviewNumber = false;
		animatedStatBarDisplay.showVerticalText = _showVerticalText;
		animatedStatBarDisplay.backgroundBar = SpriteLoader.GetSpriteLoader().CreateBlankSprite();
		animatedStatBarDisplay.AddChild(animatedStatBarDisplay.backgroundBar);
		animatedStatBarDisplay.backgroundBar.Width = animatedStatBarDisplay.Width;
		animatedStatBarDisplay.backgroundBar.Height = animatedStatBarDisplay.Height;
		animatedStatBarDisplay.backgroundBar.transform.localPosition = new Vector3(0f, 0f, 0f);
		animatedStatBarDisplay.backgroundBar.SetColor(_backgroundColor, 0f);
		animatedStatBarDisplay.statusBar = SpriteLoader.GetSpriteLoader().CreateBlankSprite();
		animatedStatBarDisplay.AddChild(animatedStatBarDisplay.statusBar);
		animatedStatBarDisplay.statusBar.Width = animatedStatBarDisplay.Width;
		animatedStatBarDisplay.statusBar.Height = animatedStatBarDisplay.Height;
		animatedStatBarDisplay.statusBar.transform.localPosition = new Vector3(0f, 0f, -0.025f);
		animatedStatBarDisplay.statusBar.SetColor(_revealColor, 0f);
		animatedStatBarDisplay.previewBar = SpriteLoader.GetSpriteLoader().CreateBlankSprite();
		animatedStatBarDisplay.AddChild(animatedStatBarDisplay.previewBar);
		animatedStatBarDisplay.previewBar.Width = animatedStatBarDisplay.Width;
		animatedStatBarDisplay.previewBar.Height = animatedStatBarDisplay.Height;
		animatedStatBarDisplay.previewBar.transform.localPosition = new Vector3(0f, 0f, -0.05f);
		animatedStatBarDisplay.previewBar.SetColor(_topColor, 0f);
		animatedStatBarDisplay.markers = new List<SpriteBase>();
		animatedStatBarDisplay.labelText = TextMeshBase.CreateNew();
		animatedStatBarDisplay.AddChild(animatedStatBarDisplay.labelText);
		animatedStatBarDisplay.labelText.Text = "1";
		// The text is set to "1" before its Height is read, so the label sits one line-height
		// above the bar's middle. The text is then cleared.
		animatedStatBarDisplay.labelText.transform.localPosition = new Vector3(0.2f, animatedStatBarDisplay.Height / 2f + animatedStatBarDisplay.labelText.Height / 2f, -1.25f);
		animatedStatBarDisplay.labelText.Text = string.Empty;
		animatedStatBarDisplay.TextColor = Color.white;
		if (_showVerticalText)
		{
			// With vertical text on, the label moves to the right edge, and a second text is
			// placed below the middle using the same one-line height.
			animatedStatBarDisplay.labelText.transform.localPosition = new Vector3(animatedStatBarDisplay.Width - 0.2f, animatedStatBarDisplay.Height / 2f + animatedStatBarDisplay.labelText.Height, -1.25f);
			animatedStatBarDisplay.verticalText = TextMeshBase.CreateNew();
			animatedStatBarDisplay.AddChild(animatedStatBarDisplay.verticalText);
			animatedStatBarDisplay.verticalText.Text = "1";
			animatedStatBarDisplay.verticalText.transform.localPosition = new Vector3(0.2f, animatedStatBarDisplay.Height / 2f - animatedStatBarDisplay.labelText.Height, -1.25f);
			animatedStatBarDisplay.verticalText.Text = string.Empty;
			animatedStatBarDisplay.VerticalTextColor = Color.black;
		}
		animatedStatBarDisplay.hoverHolder = DDGameObject.CreateNew(1f, 1f);
		animatedStatBarDisplay.AddChild(animatedStatBarDisplay.hoverHolder);
		animatedStatBarDisplay.hoverBG = SpriteLoader.GetSpriteLoader().CreateBlankSprite();
		animatedStatBarDisplay.hoverHolder.AddChild(animatedStatBarDisplay.hoverBG);
		animatedStatBarDisplay.hoverBG.Width = 1f;
		animatedStatBarDisplay.hoverBG.Height = 1f;
		animatedStatBarDisplay.hoverBG.transform.localPosition = new Vector3(0f, 0f, -0.51f);
		animatedStatBarDisplay.hoverBG.SetColor(Color.white, 0f);
		animatedStatBarDisplay.hoverBG.Visible = false;
		animatedStatBarDisplay.hoverFG = SpriteLoader.GetSpriteLoader().CreateBlankSprite();
		animatedStatBarDisplay.hoverHolder.AddChild(animatedStatBarDisplay.hoverFG);
		// The foreground is 0.9333 wide and offset by 0.0333. That leaves a 0.0333 strip of the
		// white background showing on every side of the 1-by-1 hover box.
		animatedStatBarDisplay.hoverFG.Width = 0.93333334f;
		animatedStatBarDisplay.hoverFG.Height = 0.93333334f;
		animatedStatBarDisplay.hoverFG.transform.localPosition = new Vector3(0.033333335f, 0.033333335f, -0.2f);
		animatedStatBarDisplay.hoverFG.SetColor(Color.black, 0f);
		animatedStatBarDisplay.hoverFG.Visible = false;
		animatedStatBarDisplay.hoverText = TextMeshBase.CreateNew("fonts/Harmony");
		animatedStatBarDisplay.hoverHolder.AddChild(animatedStatBarDisplay.hoverText);
		animatedStatBarDisplay.hoverText.DefaultColor = Color.white;
		animatedStatBarDisplay.hoverText.Text = "1";
		animatedStatBarDisplay.hoverText.transform.localPosition = new Vector3(0.06666667f, animatedStatBarDisplay.hoverText.Height + 0.06666667f, -0.3f);
		animatedStatBarDisplay.hoverText.Text = string.Empty;
		animatedStatBarDisplay.hoverText.Visible = false;
		animatedStatBarDisplay.hoverHolder.LockVisibility = true;
		animatedStatBarDisplay.hoverHolder.Visible = false;
		return animatedStatBarDisplay;
	}

	public static AnimatedStatBarDisplay CreateNew(int _maxValue, int _currentValue, float _width, float _height, Color _backgroundColor, Color _revealColor, Color _topColor, Color _textColor, bool _autoUpdateText, bool _showMarkers)
	{
		// Builds a bar without vertical text, then overrides the white default text colour with
		// the given one.
		AnimatedStatBarDisplay animatedStatBarDisplay = CreateNew(_maxValue, _currentValue, _width, _height, _backgroundColor, _revealColor, _topColor, _autoUpdateText, _showMarkers, false);
		animatedStatBarDisplay.TextColor = _textColor;
		return animatedStatBarDisplay;
	}

	public override void Update()
	{
		base.Update();
		if (destinationDelta > 0f)
		{
			// Skips the frame on which the animation is first seen, so neither the delay nor the
			// duration is reduced on that frame.
			if (!animStarted)
			{
				animStarted = true;
				return;
			}
			// The delay is spent first. While it lasts, destinationDelta equals totalDelta, so the
			// interpolated value below stays at oldValue.
			if (delayDelta <= 0f)
			{
				destinationDelta -= Time.deltaTime;
			}
			else
			{
				delayDelta -= Time.deltaTime;
			}
			// Linear interpolation, floored. For example, from 10 to 30 over 2 seconds with 0.5
			// seconds gone: 10 + 20 × 0.25 = 15. Going down from 30 to 10 at 13 percent gives
			// 27.4, which floors to 27.
			int val = Mathf.FloorToInt((float)oldValue + (float)(destinationValue - oldValue) * (1f - destinationDelta / totalDelta));
			// Once time has run out, the value lands exactly on the target, even if
			// destinationDelta overshot below zero.
			if (destinationDelta <= 0f)
			{
				val = destinationValue;
			}
			currentValue = val;
			previewValue = currentValue;
			UpdateBar();
			// This fires only on the frame the time runs out. After that, destinationDelta is no
			// longer above zero, so the whole block is skipped.
			if (destinationDelta <= 0f && animFinishEvent != null)
			{
				EventManager.AddEvent(animFinishEvent);
			}
		}
	}

	public void SetValueDestination(int _destValue, float _destTimer, float _delay, GameEvent _event)
	{
		// Starting from currentValue means a new target set mid-animation continues from the value
		// shown right now.
		oldValue = currentValue;
		destinationValue = _destValue;
		// Clamps the target into 0..maxValue. For example, a request of 120 on a 100-point bar
		// animates to 100.
		if (destinationValue > maxValue)
		{
			destinationValue = maxValue;
		}
		if (destinationValue < 0)
		{
			destinationValue = 0;
		}
		destinationDelta = _destTimer;
		// A zero or negative duration becomes 0.01. This keeps IsAnimating true, avoids dividing
		// by zero, and still lets the finish event fire.
		if (destinationDelta <= 0f)
		{
			destinationDelta = 0.01f;
		}
		delayDelta = _delay;
		totalDelta = destinationDelta;
		animFinishEvent = _event;
		animStarted = false;
	}
}
