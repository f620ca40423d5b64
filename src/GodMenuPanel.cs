/*
 * Builds a pop-up panel for one god. CreateNew stores the god, then PopulatePanel draws its altar
 * background, its name, a wrapped description and one text line per boon, stacked downward.
 */
using UnityEngine;

/// <summary>
/// Pop-up with the worshipped god's name, description and boons.
/// </summary>
public class GodMenuPanel : InfoPanelBase
{
	protected GodBase god;
	protected TextMeshBase godName;
	protected TextMeshBase description;

	public static GodMenuPanel CreateNew(GodBase _god)
	{
		GodMenuPanel panel = new GameObject("GodMenuPanel").AddComponent<GodMenuPanel>();
		// The god has to be stored before PopulatePanel, which reads it for the background and
		// every text.
		panel.god = _god;
		panel.PopulatePanel();
		panel.RefreshPanel();
		return panel;
	}

	protected override void PopulatePanel()
	{
		SetBackground(SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(god.AltarPanelBackgroundSpriteNumber, 6.9333334f, 9.6f));

		godName = TextMeshBase.CreateNew("fonts/DDCalli_18");
		AddChild(godName);
		godName.Text = god.Name;
		godName.transform.localPosition = new Vector3(0.5f, 9f, -0.2f);

		description = TextMeshBase.CreateNew("fonts/Harmony");
		AddChild(description);
		description.Width = 6f;
		description.Text = god.Description;
		description.transform.localPosition = new Vector3(0.5f, 8.2f, -0.2f);

		// One line per boon: its name and piety cost, greyed once taken.
		float y = 8.2f - description.Height - 0.5f;
		foreach (BoonInfo boon in god.Boons)
		{
			TextMeshBase line = TextMeshBase.CreateNew("fonts/Harmony");
			AddChild(line);
			// Each line shows the boon's name with its stored cost, so Earthmother's Plantation
			// reads as its name followed by (10).
			line.Text = boon.name + " (" + boon.cost + ")";
			if (boon.used)
			{
				line.DefaultColor = Color.grey;
			}
			line.transform.localPosition = new Vector3(0.5f, y, -0.2f);
			y -= line.Height + 0.1f;
		}
	}
}
