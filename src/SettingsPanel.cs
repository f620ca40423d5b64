/*
 * Builds a settings pop-up on a paper background, with a volume cycle button at the top, eleven
 * labelled rows below it and a Back button at the bottom right. Each row's buttons only raise
 * events with a fixed argument, and the panel changes no setting itself. Every frame Update calls
 * each row's value function again, so the labels follow whatever the handlers of those events
 * changed. Back raises UIClosePanelEvent for the panel, and Destroy then saves the player prefs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The settings pop-up: volumes, display and control modes, a row each with the current value
/// and a button per choice. Closing it writes the volumes and selector opacity to PlayerPrefs.
/// </summary>
public class SettingsPanel : InfoPanelBase {
	/// <summary>
	/// Vertical step between rows; the background is 12.5 of these, or 9.375 units, tall.
	/// </summary>
	protected const float RowHeight = 0.75f;

	/// <summary>
	/// Parallel lists indexed by row: label mesh, value function and text key; labels.Count also
	/// gives the number of rows placed so far.
	/// </summary>
	protected List<TextMeshBase> labels = new List<TextMeshBase>();
	protected List<Func<string>> values = new List<Func<string>>();
	protected List<string> labelKeys = new List<string>();

	public SettingsPanel() : base() {}

	public static void CreateNew() {
		SettingsPanel panel = new GameObject("SettingsPanel").AddComponent<SettingsPanel>();
		InfoCarrier carrier = InfoCarrier.GetInfoCarrier();
		panel.SetBackground(SpriteLoader.GetSpriteLoader().CreateSmallPaperSprite(16f, 12.5f * RowHeight, 0));

		TextButton volume = TextButton.CreateNew(3.8f, 0.7f, TextManager.getTextManager().GetText("System_Volume_mute"));
		volume.name = "Volume";
		// At volume 0.456 this shows the System_Volume format with 45, floored; at zero the mute
		// text set at creation stays.
		volume.Text = AudioListener.volume > 0f ? string.Format(TextManager.getTextManager().GetText("System_Volume"), Mathf.Floor(AudioListener.volume * 100)) : volume.Text;
		volume.AddEvent(InputEventType.MouseRelease, typeof(VolumeCycleEvent), volume);
		panel.AddChild(volume);
		volume.LocalPosition = new Vector3(5.5f, panel.Height - 1.2f * RowHeight, -0.1f);

		// Each value lambda reads the setting when it is called, so a row shows the setting's
		// current state.
		panel.AddRow("Settings_Effects", () => Mathf.RoundToInt(carrier.EffectsVolumeMaster * 100) + "%",
			"0%", typeof(EffectsVolumeSetEvent), 0f, "50%", typeof(EffectsVolumeSetEvent), 0.5f, "100%", typeof(EffectsVolumeSetEvent), 1f);
		// The fourth choice's null argument makes its button raise FindSoundTrackEvent with no
		// argument.
		panel.AddRow("Settings_Music", () => Mathf.RoundToInt(MusicManager.GetMusicManager().Volume * 100) + "%",
			"0%", typeof(MusicSetGlobalVolumeEvent), 0f, "50%", typeof(MusicSetGlobalVolumeEvent), 0.5f, "100%", typeof(MusicSetGlobalVolumeEvent), 1f,
			TextManager.getTextManager().GetText("Startup_Soundtrack"), typeof(FindSoundTrackEvent), null);
		panel.AddRow("Settings_Selector", () => Mathf.RoundToInt(carrier.SelectorOpacity * 100) + "%",
			"0%", typeof(SelectorOpacitySetEvent), 0f, "50%", typeof(SelectorOpacitySetEvent), 0.5f, "100%", typeof(SelectorOpacitySetEvent), 1f);
		panel.AddRow("Settings_Screen", () => Screen.fullScreen ? TextManager.getTextManager().GetText("System_Fullscreen") : Screen.width + "x" + Screen.height,
			"1x", typeof(ScreenScaleEvent), 1f, "1.5x", typeof(ScreenScaleEvent), 1.5f, "2x", typeof(ScreenScaleEvent), 2f);
		// The empty value makes Update show this label alone, with no colon.
		panel.AddRow("Settings_Fullscreen", () => string.Empty,
			TextManager.getTextManager().GetText("System_Fullscreen"), typeof(FullscreenToggleEvent), null);
		panel.AddRow("Settings_Filter", () => carrier.FilterMode.ToString(),
			"Point", typeof(FilterModeSetEvent), FilterModeEnum.Point, "Bilinear", typeof(FilterModeSetEvent), FilterModeEnum.Bilinear);
		panel.AddRow("Settings_Attack", () => carrier.AttackSelectMode.ToString(),
			"Toggle", typeof(ToggleSelectionModeEvent), null);
		panel.AddRow("Settings_Drag", () => carrier.DragSelectMode.ToString(),
			"Click", typeof(ToggleDragModeEvent), DragModeEnum.Click, "Drag", typeof(ToggleDragModeEvent), DragModeEnum.Drag);
		panel.AddRow("Settings_Invert", () => carrier.EnemySelectButton.ToString(),
			"Default", typeof(ToggleInvertButtonEvent), EnemySelectEnum.Default, "Inverted", typeof(ToggleInvertButtonEvent), EnemySelectEnum.Inverted);
		panel.AddRow("Settings_Deselect", () => carrier.DeselectOnMoveMode.ToString(),
			"Keep", typeof(ToggleDeselectOnMoveEvent), DeselectOnMoveEnum.KeepSelected, "Deselect", typeof(ToggleDeselectOnMoveEvent), DeselectOnMoveEnum.Deselect);
		panel.AddRow("Settings_Radial", () => carrier.RadialMenuMode.ToString(),
			"LongPress", typeof(SetRadialMenuEnabledEvent), RadialModeEnum.LongPressAndDrag, "Off", typeof(SetRadialMenuEnabledEvent), RadialModeEnum.Disabled);

		PaperTextButton back = PaperTextButton.CreateNew(3f, 0.7f, TextManager.getTextManager().GetText("Startup_Back"));
		back.name = "SettingsBack";
		back.AddEvent(InputEventType.MouseRelease, typeof(UIClosePanelEvent), panel);
		panel.AddChild(back);
		back.LocalPosition = new Vector3(12.5f, 0.2f, -0.1f);
		panel.MoveToCenterOfScreen(-30f);
	}

	/// <summary>
	/// A row under the last: its label and value, then for each choice its text, event and
	/// argument (null for none). A choice's button is named "label:text".
	/// </summary>
	protected void AddRow(string _labelKey, Func<string> _value, params object[] _choices) {
		// Row n, counted from 0, sits (n + 2.2) RowHeights below the top: row 0 at Height - 1.65,
		// row 3 at Height - 3.9; its label goes 0.6 higher.
		float y = Height - (labels.Count + 2.2f) * RowHeight;
		TextMeshBase label = TextMeshBase.CreateNew("fonts/DDcalli_18", TextManager.DefaultTextColour);
		AddChild(label);
		label.LocalPosition = new Vector3(0.5f, y + 0.6f, -0.1f);
		labels.Add(label);
		values.Add(_value);
		labelKeys.Add(_labelKey);
		// _choices is read in triples of text, event Type and argument, so its length must be a
		// multiple of three.
		for (int i = 0; i < _choices.Length; i += 3) {
			PaperTextButton button = PaperTextButton.CreateNew(2.4f, 0.7f, (string)_choices[i]);
			button.name = textManager.GetText(_labelKey) + ":" + _choices[i];
			// A null argument picks the AddEvent overload without an argument rather than passing
			// null on.
			if (_choices[i + 2] == null) {
				button.AddEvent(InputEventType.MouseRelease, (Type)_choices[i + 1]);
			}
			else {
				button.AddEvent(InputEventType.MouseRelease, (Type)_choices[i + 1], _choices[i + 2]);
			}
			AddChild(button);
			// Buttons start at x 5.5 and step 2.6 for a 2.4 width, leaving 0.2 between them:
			// choices 0 to 3 sit at 5.5, 8.1, 10.7 and 13.3.
			button.LocalPosition = new Vector3(5.5f + (i / 3) * 2.6f, y, -0.1f);
		}
	}

	/// <summary>
	/// The values follow the settings as their events are handled.
	/// </summary>
	public override void Update() {
		for (int i = 0; i < labels.Count; i++) {
			string value = values[i]();
			// Gives the translated label, then ": " and the value, as in "label: 50%", or the bare
			// label when the value is empty.
			labels[i].Text = textManager.GetText(labelKeys[i]) + (value.Length > 0 ? ": " + value : string.Empty);
		}
	}

	public override void Destroy() {
		// Prefs are saved before the base teardown, whatever leads to the panel being destroyed.
		InfoCarrier.SavePlayerPrefs();
		base.Destroy();
	}
}
