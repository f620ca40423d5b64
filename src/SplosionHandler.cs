/*
 * Handles the walking bomb. Talking to it raises SplosionSubEvent, which opens a Yes/No bubble
 * with its portrait. Yes raises SplosionEvent. That event queues a fireball animation and a hit
 * sound at the bomb's square, removes the bomb quietly, and then queues SplosionAfterEvent.
 * SplosionAfterEvent pays the player 10 gold.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The walking bomb asks to have its fuse lit. Lit, it explodes and is gone, and afterwards 10 gold
/// is left for the player.
/// </summary>
public class SplosionHandler : GameEventHandler
{
	public SplosionHandler()
		: base(HandlerManager.Layer.Game)
	{
		typeList.Add(typeof(SplosionSubEvent));
		typeList.Add(typeof(SplosionEvent));
		typeList.Add(typeof(SplosionAfterEvent));
	}

	public virtual void ProcessGameEvent(SplosionSubEvent _event)
	{
		List<ButtonBase> buttonList = new List<ButtonBase>();
		buttonList.Add(PaperTextButton.CreateNew(3, 1, TextManager.getTextManager().GetText("No"), 2, "fonts/DDCalli_18"));
		PaperTextButton lightButton = PaperTextButton.CreateNew(3, 1, TextManager.getTextManager().GetText("Yes"), 2, "fonts/DDCalli_18");
		// The actor rides along with the event so the explosion knows which bomb to remove.
		lightButton.AddEvent(InputEventType.MouseRelease, typeof(SplosionEvent), _event.actor);
		buttonList.Add(lightButton);
		Vector2 pos = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid, _event.actor.GridPosX, _event.actor.GridPosY);
		SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(TextManager.getTextManager().GetText("DungeonSign_Splosion"), buttonList, _event.actor.GetPortrait(2, 2), ImageAlign.left, pos);
		EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
	}

	public virtual void ProcessGameEvent(SplosionEvent _event)
	{
		EventManager.AddEvent(new AnimFireballEvent(new GridPos(_event.actor.GridPosX, _event.actor.GridPosY), 0.1f));
		EventManager.AddEvent(new AudioFireballHitEvent(0));
		EventManager.AddEvent(new EnemyQuietRemoveEvent(_event.actor));
		// Queued after the removal, so the gold is paid once the bomb is gone.
		EventManager.AddEvent(new SplosionAfterEvent(_event.actor));
	}

	public virtual void ProcessGameEvent(SplosionAfterEvent _event)
	{
		EventManager.AddEvent(new EarnGoldEvent(GameManager.player, 10));
	}
}
