/*
 * Setting ProfileList rebuilds the whole list: RefreshPanel destroys the previous row buttons,
 * resizes the panel, and adds a load button and a delete button for each name, each sending that
 * name with its event.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The start screen's profile list (the scene object "ChooseProfilePanel"): a button per profile
/// that loads it, with a delete button beside it.
/// </summary>
public class StartupChooseProfilePanel : InfoPanelBase {
	protected const float RowHeight = 1.2f;

	protected List<string> profileList = new List<string>();
	protected List<ButtonBase> rowButtons = new List<ButtonBase>();

	public StartupChooseProfilePanel() : base() {}

	/// <summary>
	/// Setting the list rebuilds the buttons.
	/// </summary>
	public List<string> ProfileList {
		get { return profileList; }
		set {
			// A null list becomes an empty one, so RefreshPanel can read Count and loop safely.
			profileList = value ?? new List<string>();
			RefreshPanel();
		}
	}

	public override void RefreshPanel() {
		// Old rows go first, or every refresh would stack new buttons over the previous ones.
		foreach (ButtonBase button in rowButtons) {
			RemoveChild(button);
			button.Destroy();
		}
		rowButtons.Clear();

		Width = 10f;
		// Three profiles give 3 * 1.2 + 0.4 = 4.0; an empty list still keeps one row's height,
		// 1.6.
		Height = Mathf.Max(1, profileList.Count) * RowHeight + 0.4f;
		for (int i = 0; i < profileList.Count; i++) {
			// Rows run top down: with three profiles, row 0 sits at y = 2.8 and row 2 at y = 0.4.
			float y = Height - (i + 1) * RowHeight;
			PaperTextButton loadButton = PaperTextButton.CreateNew(7f, 1f, profileList[i], i);
			loadButton.name = "Profile " + profileList[i];
			loadButton.AddEvent(InputEventType.MouseRelease, typeof(LoadProfileEvent), profileList[i]);
			AddChild(loadButton);
			loadButton.LocalPosition = new Vector3(0.2f, y, -0.1f);
			rowButtons.Add(loadButton);

			PaperTextButton deleteButton = PaperTextButton.CreateNew(2.4f, 1f, "X", i + 1);
			deleteButton.name = "Delete " + profileList[i];
			deleteButton.AddEvent(InputEventType.MouseRelease, typeof(UIConfirmProfileDelete), profileList[i]);
			AddChild(deleteButton);
			deleteButton.LocalPosition = new Vector3(7.4f, y, -0.1f);
			rowButtons.Add(deleteButton);
		}
		base.RefreshPanel();
	}
}
