using UnityEngine;

/// <summary>
/// The banker pays a tenth of the player's gold as interest, at the first meeting only.
/// </summary>
public class BankSubDungeonHandler : GameEventHandler
{
	private bool triggered;

	public BankSubDungeonHandler()
		: base(HandlerManager.Layer.Game)
	{
		typeList.Add(typeof(BankSubDungeonEvent));
	}

	public virtual void ProcessGameEvent(BankSubDungeonEvent _event)
	{
		if (!triggered)
		{
			triggered = true;
			EventManager.AddEvent(new EarnGoldEvent(GameManager.player, GameManager.player.Gold / 10));
			Vector2 pos = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid, _event.actor.GridPosX, _event.actor.GridPosY);
			SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(TextManager.getTextManager().GetText("DungeonSign_Bank"), _event.actor.GetPortrait(2, 2), ImageAlign.left, pos);
			EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
		}
	}
}
