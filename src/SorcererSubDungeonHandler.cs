/*
 * Runs the sorcerer's one-time sale of a fireball glyph for 20 gold. A SorcererSubDungeonEvent
 * opens a speech bubble at the sorcerer. Its No and Yes buttons raise the refuse and confirm
 * events. Either of those events sets the shared triggered flag. From then on, talking to him only
 * shows the refusal line with no buttons. Every bubble goes through Speak and is registered as a
 * pop-up.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The sorcerer sells a fireball glyph for 20 gold; Yes is offered only when the gold covers it.
/// Once sold, or refused, he only answers.
/// </summary>
public class SorcererSubDungeonHandler : GameEventHandler
{
	/// <summary>
	/// Set by both confirm and refuse, so the offer is made at most once per handler.
	/// </summary>
	private bool triggered;

	public SorcererSubDungeonHandler()
		: base(HandlerManager.Layer.Game)
	{
		typeList.Add(typeof(SorcererSubDungeonEvent));
		typeList.Add(typeof(SorcererSubDungeonConfirmEvent));
		typeList.Add(typeof(SorcererSubDungeonRefuseEvent));
	}

	public virtual void ProcessGameEvent(SorcererSubDungeonEvent _event)
	{
		List<ButtonBase> buttonList = new List<ButtonBase>();
		if (!triggered)
		{
			PaperTextButton refuseButton = PaperTextButton.CreateNew(3, 1, TextManager.getTextManager().GetText("No"), 2, "fonts/DDCalli_18");
			refuseButton.AddEvent(InputEventType.MouseRelease, typeof(SorcererSubDungeonRefuseEvent), _event.actor);
			buttonList.Add(refuseButton);
			// Matches the 20 spent on confirm: with 19 gold only No is shown.
			if (GameManager.player.Gold >= 20)
			{
				PaperTextButton confirmButton = PaperTextButton.CreateNew(3, 1, TextManager.getTextManager().GetText("Yes"), 2, "fonts/DDCalli_18");
				confirmButton.AddEvent(InputEventType.MouseRelease, typeof(SorcererSubDungeonConfirmEvent), _event.actor);
				buttonList.Add(confirmButton);
			}
		}
		// With no buttons the bubble closes on a click instead of on a button press.
		Speak(triggered ? "DungeonSign_Sorcerer_Refuse" : "DungeonSign_Sorcerer", buttonList, _event.actor);
	}

	public virtual void ProcessGameEvent(SorcererSubDungeonConfirmEvent _event)
	{
		triggered = true;
		// Queued before the glyph is added.
		EventManager.AddEvent(new SpendGoldEvent(GameManager.player, 20));
		EventManager.AddEvent(new InventoryAddItemEvent(GameManager.player, new FireballGlyph()));
		Speak("DungeonSign_Sorcerer_Confirm", new List<ButtonBase>(), _event.actor);
	}

	public virtual void ProcessGameEvent(SorcererSubDungeonRefuseEvent _event)
	{
		triggered = true;
		Speak("DungeonSign_Sorcerer_Refuse", new List<ButtonBase>(), _event.actor);
	}

	private void Speak(string _key, List<ButtonBase> _buttons, EnemyBase _actor)
	{
		Vector2 pos = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid, _actor.GridPosX, _actor.GridPosY);
		SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(TextManager.getTextManager().GetText(_key), _buttons, _actor.GetPortrait(2, 2), ImageAlign.left, pos);
		EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
	}
}
