using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A button that stays on or off. A click flips it and fires the events registered for the new
/// state (toggledOn or toggledOff) besides its ordinary click events; while on it shows its
/// toggled sprite. In a ToggleButtonGroup only one button is on at a time.
/// </summary>
public class ToggleButton : ButtonBase {
	protected bool toggledOn;
	protected SpriteBase toggledSprite;
	protected Dictionary<MouseEventToggles, List<Type>> toggleTypes;
	protected Dictionary<MouseEventToggles, List<object[]>> toggleArgs;
	protected ToggleButtonGroup group;

	public ToggleButton() : base() {}

	public bool ToggledOn {
		get { return toggledOn; }
		set {
			toggledOn = value;
			if (buttonEnabled) {
				LookEnabled();
			}
		}
	}

	public ToggleButtonGroup Group {
		get { return group; }
		set { group = value; }
	}

	protected override void SetupDDGameObject() {
		base.SetupDDGameObject();
		toggleTypes = new Dictionary<MouseEventToggles, List<Type>>();
		toggleArgs = new Dictionary<MouseEventToggles, List<object[]>>();
	}

	public static ToggleButton CreateNew(float _width, float _height, SpriteBase _normalSprite, SpriteBase _mouseOverSprite,
	                                     SpriteBase _clickedSprite, SpriteBase _toggledSprite) {
		return CreateNew(_width, _height, _normalSprite, null, _mouseOverSprite, _clickedSprite, _toggledSprite);
	}

	/// <summary>
	/// A null disabled sprite becomes a grey copy of the normal one.
	/// </summary>
	public static ToggleButton CreateNew(float _width, float _height, SpriteBase _normalSprite, SpriteBase _disabledSprite,
	                                     SpriteBase _mouseOverSprite, SpriteBase _clickedSprite, SpriteBase _toggledSprite) {
		GameObject go = new GameObject("ToggleButton");
		ToggleButton button = go.AddComponent<ToggleButton>();
		button.buttonAttachment = go.AddComponent<ButtonAttach>();
		button.buttonAttachment.Button = button;
		if (_disabledSprite == null) {
			_disabledSprite = SpriteLoader.GetSpriteLoader().CloneSprite(_normalSprite, _normalSprite.Width, _normalSprite.Height);
			_disabledSprite.SetColor(Color.gray);
		}
		BoxCollider collider = go.AddComponent<BoxCollider>();
		collider.size = new Vector3(_width, _height, 0.1f);
		collider.center = new Vector3(_width / 2f, _height / 2f, 0f);

		button.SetSprites(_normalSprite, _mouseOverSprite, _clickedSprite, _disabledSprite);
		button.toggledSprite = _toggledSprite;
		if (_toggledSprite != null) {
			button.AddChild(_toggledSprite);
			_toggledSprite.transform.localPosition = new Vector3(0f, 0f, 0.2f);
			_toggledSprite.Visible = false;
		}
		button.Width = _width;
		button.Height = _height;
		button.normalSprite.Visible = true;
		return button;
	}

	/// <summary>
	/// Registers an event fired when the button turns on (toggledOn) or off (toggledOff).
	/// </summary>
	public void AddEvent(MouseEventToggles _toggle, Type _eventType, params object[] _arguments) {
		if (!toggleTypes.ContainsKey(_toggle)) {
			toggleTypes[_toggle] = new List<Type>();
			toggleArgs[_toggle] = new List<object[]>();
		}
		toggleTypes[_toggle].Add(_eventType);
		toggleArgs[_toggle].Add(_arguments ?? new object[0]);
	}

	/// <summary>
	/// Flips the button (telling its group) and fires the events of the new state.
	/// </summary>
	public void Toggle() {
		ToggledOn = !toggledOn;
		if (group != null && toggledOn) {
			group.ToggleOtherButtonsOff(this);
		}
		FireToggleEvents(toggledOn ? MouseEventToggles.toggledOn : MouseEventToggles.toggledOff);
	}

	public void FireToggleEvents(MouseEventToggles _toggle) {
		List<Type> types;
		if (!toggleTypes.TryGetValue(_toggle, out types)) {
			return;
		}
		for (int i = 0; i < types.Count; i++) {
			object[] args = toggleArgs[_toggle][i];
			Type[] argTypes = new Type[args.Length];
			for (int j = 0; j < args.Length; j++) {
				argTypes[j] = args[j].GetType();
			}
			var constructorInfo = types[i].GetConstructor(argTypes);
			if (constructorInfo == null) {
				Debug.LogError("Could not find event constructor: " + types[i]);
				continue;
			}
			EventManager.AddEvent((GameEvent)constructorInfo.Invoke(args));
		}
	}

	public override void FireEvent(InputEventType _inputEvent) {
		if (_inputEvent == InputEventType.MouseClick && buttonEnabled) {
			Toggle();
		}
		base.FireEvent(_inputEvent);
	}

	public override void LookEnabled() {
		if (toggledOn && toggledSprite != null) {
			SwitchOutSprite(toggledSprite);
		} else {
			base.LookEnabled();
		}
	}

	/// <summary>
	/// Leaving the button shows the toggled look again while it is on.
	/// </summary>
	public override void MouseUp() {
		base.MouseUp();
		if (buttonEnabled && toggledOn && toggledSprite != null) {
			SwitchOutSprite(toggledSprite);
		}
	}
}
