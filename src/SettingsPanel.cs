using System;

/// <summary>
/// The settings pop-up: volumes, display and control modes.
/// </summary>
public static class SettingsPanel {
	public static void CreateNew() {
		throw new NotImplementedException("J09");
	}
}
