using UnityEngine;

/// <summary>
/// Codex page of an entry without a page of its own: its name above its description.
/// </summary>
public class CodexEntryPanel : CodexBasePanel {
	protected TextMeshBase name;
	protected TextMeshBase description;

	public static CodexEntryPanel CreateNew(string _name, string _description, float _width) {
		CodexEntryPanel panel = new GameObject().AddComponent<CodexEntryPanel>();
		panel.Width = _width;
		panel.name = TextMeshBase.CreateNew("fonts/PortCred_20", TextManager.DefaultTextColour);
		panel.name.Text = _name;
		panel.AddChild(panel.name);
		panel.description = TextMeshBase.CreateNew("fonts/Arial 24", TextManager.DefaultTextColour);
		panel.description.Width = _width;
		panel.description.Text = _description;
		panel.AddChild(panel.description);
		panel.description.LocalPosition = new Vector3(0, 0.2f + panel.description.Height, -0.1f);
		panel.name.LocalPosition = new Vector3(0, panel.description.LocalPosition.y + 0.4f + panel.name.Height, -0.1f);
		panel.Height = panel.name.LocalPosition.y + 0.2f;
		return panel;
	}

	/// <summary>
	/// As the other pages: the badge shows on the first reading only.
	/// </summary>
	public override void MarkAsRead(string _codexString) {
		if (InfoCarrier.GetInfoCarrier().CodexEntriesNew.Contains(_codexString)) {
			InfoCarrier.GetInfoCarrier().CodexEntriesNew.Remove(_codexString);
			DDGameObject newSymbol = GetNewSymbol();
			name.AddChild(newSymbol);
			newSymbol.LocalPosition = new Vector3(name.Width + 0.3f, 0, -0.1f);
		}
	}
}
