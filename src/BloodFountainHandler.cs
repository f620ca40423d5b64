/*
 * Runs the fountain's yes/no prompt through three events. The fountain's own event opens a speech
 * bubble at the fountain's grid cell with No and Yes buttons, and each button raises one of the
 * two answer events when the mouse is released. The fountain is kept in a field between the prompt
 * and the answer, so an answer only works after the event that set it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The blood fountain takes 5 health (never the last point) for 10 experience. Either answer resets
/// the fountain, so it asks again when it is next opened.
/// </summary>
public class BloodFountainHandler : GameEventHandler
{
	/// <summary>
	/// Set when the prompt opens and read by both answers; it is null until a fountain has been
	/// opened.
	/// </summary>
	private QuestTrigger fountain;

	public BloodFountainHandler()
		: base(HandlerManager.Layer.Game)
	{
		typeList.Add(typeof(BloodFountainEvent));
		typeList.Add(typeof(BloodFountainConfirmEvent));
		typeList.Add(typeof(BloodFountainEvent02));
	}

	public virtual void ProcessGameEvent(BloodFountainEvent _event)
	{
		fountain = _event.item;
		List<ButtonBase> buttonList = new List<ButtonBase>();
		PaperTextButton refuseButton = PaperTextButton.CreateNew(3, 1, TextManager.getTextManager().GetText("No"), 2, "fonts/DDCalli_18");
		refuseButton.AddEvent(InputEventType.MouseRelease, typeof(BloodFountainEvent02));
		buttonList.Add(refuseButton);
		PaperTextButton confirmButton = PaperTextButton.CreateNew(3, 1, TextManager.getTextManager().GetText("Yes"), 2, "fonts/DDCalli_18");
		confirmButton.AddEvent(InputEventType.MouseRelease, typeof(BloodFountainConfirmEvent));
		buttonList.Add(confirmButton);
		// Turns the fountain's cell in the current grid into the bubble's position, so the prompt
		// appears at the fountain.
		Vector2 pos = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid, fountain.gridX, fountain.gridY);
		SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(TextManager.getTextManager().GetText("DungeonSign_BloodFountain"), buttonList, null, ImageAlign.left, pos);
		EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
	}

	public virtual void ProcessGameEvent(BloodFountainConfirmEvent _event)
	{
		GameManager.player.TakeNonLethalDamage(5);
		EventManager.AddEvent(new ExperienceEvent(GameManager.player, null, 10));
		fountain.firstTime = true;
	}

	public virtual void ProcessGameEvent(BloodFountainEvent02 _event)
	{
		fountain.firstTime = true;
	}
}
