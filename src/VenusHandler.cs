/*
 * Runs Venus's gift choice. Speaking to her opens a speech bubble with three reply buttons. Each
 * reply queues its reward for the player and sets a flag that stops the bubble from opening again.
 * The flowers' event shows a plain bubble with no buttons, whatever the flag. Every result goes
 * out as a queued event rather than as a direct change.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Venus offers three gifts until one is chosen: 10 gold, 10 experience or a health potion. The
/// flowers around her only say their line.
/// </summary>
public class VenusHandler : GameEventHandler
{
	/// <summary>
	/// Stays false until some reply is processed, so Venus offers the gifts again each time she is
	/// spoken to before a choice.
	/// </summary>
	private bool triggered;

	public VenusHandler()
		: base(HandlerManager.Layer.Game)
	{
		typeList.Add(typeof(VenusEvent));
		typeList.Add(typeof(VenusEvent_Reply01));
		typeList.Add(typeof(VenusEvent_Reply02));
		typeList.Add(typeof(VenusEvent_Reply03));
		typeList.Add(typeof(VenusFillerEvent));
	}

	public virtual void ProcessGameEvent(VenusEvent _event)
	{
		// Once a gift has been taken, speaking to her shows nothing at all, not even a line of
		// text.
		if (!triggered)
		{
			List<ButtonBase> buttonList = new List<ButtonBase>();
			buttonList.Add(ReplyButton("DungeonSign_Venus_Reply01", typeof(VenusEvent_Reply01), _event.actor));
			buttonList.Add(ReplyButton("DungeonSign_Venus_Reply02", typeof(VenusEvent_Reply02), _event.actor));
			buttonList.Add(ReplyButton("DungeonSign_Venus_Reply03", typeof(VenusEvent_Reply03), _event.actor));
			Vector2 pos = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid, _event.actor.GridPosX, _event.actor.GridPosY);
			SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(TextManager.getTextManager().GetText("DungeonSign_Venus"), buttonList, _event.actor.GetPortrait(2, 2), ImageAlign.left, pos);
			EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
		}
	}

	public virtual void ProcessGameEvent(VenusEvent_Reply01 _event)
	{
		triggered = true;
		EventManager.AddEvent(new EarnGoldEvent(GameManager.player, 10));
	}

	public virtual void ProcessGameEvent(VenusEvent_Reply02 _event)
	{
		triggered = true;
		EventManager.AddEvent(new ExperienceEvent(GameManager.player, null, 10));
	}

	public virtual void ProcessGameEvent(VenusEvent_Reply03 _event)
	{
		triggered = true;
		EventManager.AddEvent(new InventoryAddItemEvent(GameManager.player, new HealthPotionItem()));
	}

	public virtual void ProcessGameEvent(VenusFillerEvent _event)
	{
		Vector2 pos = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid, _event.item.gridX, _event.item.gridY);
		SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(TextManager.getTextManager().GetText("DungeonSign_VenusFiller"), null, ImageAlign.left, pos);
		EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
	}

	private PaperTextButton ReplyButton(string _key, System.Type _replyType, EnemyBase _actor)
	{
		PaperTextButton button = PaperTextButton.CreateNew(2, 1, TextManager.getTextManager().GetText(_key), 2, "fonts/DDCalli_18");
		// On mouse release the button raises the given reply event type with Venus as its actor,
		// and that event lands in one of the reply overloads.
		button.AddEvent(InputEventType.MouseRelease, _replyType, _actor);
		return button;
	}
}
