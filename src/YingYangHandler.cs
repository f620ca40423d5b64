using UnityEngine;

/// <summary>
/// The yin-yang locks the player's health and mana in balance: each is set to half its maximum.
/// </summary>
public class YingYangHandler : GameEventHandler
{
	public YingYangHandler()
		: base(HandlerManager.Layer.Game)
	{
		typeList.Add(typeof(YingYangLockInEvent));
	}

	public virtual void ProcessGameEvent(YingYangLockInEvent _event)
	{
		GameManager.player.Health = Mathf.Max(1, GameManager.player.HealthMax / 2);
		GameManager.player.Mana = GameManager.player.ManaMax / 2;
		Vector2 pos = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid, _event.item.gridX, _event.item.gridY);
		SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(TextManager.getTextManager().GetText("DungeonSign_YingYang"), null, ImageAlign.left, pos);
		EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
	}
}
