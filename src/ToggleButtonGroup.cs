using System.Collections.Generic;

/// <summary>
/// Toggle buttons of which at most one is on: turning one on turns the others off, firing their
/// toggledOff events unless FireToggleOff is false.
/// </summary>
public class ToggleButtonGroup {
	protected List<ToggleButton> buttons = new List<ToggleButton>();
	protected bool fireToggleOff = true;

	public ToggleButtonGroup() {}

	public bool FireToggleOff {
		get { return fireToggleOff; }
		set { fireToggleOff = value; }
	}

	public void AddButton(ToggleButton _button) {
		if (!buttons.Contains(_button)) {
			buttons.Add(_button);
		}
		_button.Group = this;
	}

	public void RemoveButton(ToggleButton _button) {
		buttons.Remove(_button);
		if (_button.Group == this) {
			_button.Group = null;
		}
	}

	/// <summary>
	/// Turns off every button of the group but _button (called when it turns on).
	/// </summary>
	public void ToggleOtherButtonsOff(ToggleButton _button) {
		foreach (ToggleButton other in buttons.ToArray()) {
			if (other != _button && other.ToggledOn) {
				other.ToggledOn = false;
				if (fireToggleOff) {
					other.FireToggleEvents(MouseEventToggles.toggledOff);
				}
			}
		}
	}

	public void ToggleAllOff() {
		ToggleOtherButtonsOff(null);
	}
}
