using UnityEngine;

/// <summary>
/// The HUD panel of the worshipped god: its name and the latest piety message.
/// </summary>
public class GodActiveInfoPanel : InfoPanelBase
{
	protected TextMeshBase godName;
	protected TextMeshBase lastMessage;

	public static GodActiveInfoPanel CreateNew()
	{
		GodActiveInfoPanel panel = new GameObject("GodActiveInfoPanel").AddComponent<GodActiveInfoPanel>();
		panel.PopulatePanel();
		panel.RefreshPanel();
		return panel;
	}

	protected override void PopulatePanel()
	{
		SetBackground(SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(29696, 6f, 2f));

		godName = TextMeshBase.CreateNew("fonts/DDCalli_18");
		AddChild(godName);
		godName.transform.localPosition = new Vector3(0.3f, 1.7f, -0.2f);

		lastMessage = TextMeshBase.CreateNew("fonts/Harmony");
		AddChild(lastMessage);
		lastMessage.transform.localPosition = new Vector3(0.3f, 0.9f, -0.2f);
	}

	/// <summary>
	/// Shows no god until the player worships one.
	/// </summary>
	public void SetGod(GodBase _god)
	{
		godName.Text = _god.Name;
		lastMessage.Text = _god.LastMessage;
	}

	public void AddMessage(PietyEffectBase _effect)
	{
		lastMessage.Text = _effect.Message;
	}
}
