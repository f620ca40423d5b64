/*
 * Runs the spider temple quest. The temple trigger raises SpiderTempleEvent, which offers a Yes/No
 * bubble at the trigger's square. Yes spawns three spiders and sets the spiders counter to 3. Each
 * Spider death lowers the counter. When it reaches zero, SpiderTempleDeathEvent pays 20 gold and
 * speaks from the player's square.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The spider temple asks to wake its three spiders; when the last of them dies the temple pays 20
/// gold.
/// </summary>
public class SpiderTempleHandler : GameEventHandler
{
	/// <summary>
	/// Number of spiders still to kill; it is zero until the offer is accepted.
	/// </summary>
	private int spiders;

	public SpiderTempleHandler()
		: base(HandlerManager.Layer.Game)
	{
		typeList.Add(typeof(SpiderTempleEvent));
		typeList.Add(typeof(SpiderTempleAcceptEvent));
		typeList.Add(typeof(SpiderTempleDeathEvent));
		typeList.Add(typeof(EnemyDeathEvent));
	}

	public virtual void ProcessGameEvent(SpiderTempleEvent _event)
	{
		List<ButtonBase> buttonList = new List<ButtonBase>();
		// No carries no event of its own and only closes the bubble.
		buttonList.Add(PaperTextButton.CreateNew(3, 1, TextManager.getTextManager().GetText("No"), 2, "fonts/DDCalli_18"));
		PaperTextButton acceptButton = PaperTextButton.CreateNew(3, 1, TextManager.getTextManager().GetText("Yes"), 2, "fonts/DDCalli_18");
		acceptButton.AddEvent(InputEventType.MouseRelease, typeof(SpiderTempleAcceptEvent));
		buttonList.Add(acceptButton);
		Vector2 pos = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid, _event.item.gridX, _event.item.gridY);
		SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(TextManager.getTextManager().GetText("DungeonSign_SpiderTemple"), buttonList, null, ImageAlign.left, pos);
		EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
	}

	public virtual void ProcessGameEvent(SpiderTempleAcceptEvent _event)
	{
		// The counter doubles as the loop variable and ends at 3, one per queued spawn.
		for (spiders = 0; spiders < 3; spiders++)
		{
			EventManager.AddEvent(new EnemySpawnEvent(typeof(Spider), GameManager.player.Level, GameManager.gridManager.CurrentGrid, new GridPos(-1, -1)));
		}
	}

	public virtual void ProcessGameEvent(EnemyDeathEvent _event)
	{
		// Any Spider death counts, but only while spiders > 0. This keeps the count from going
		// negative and stops the reward from being paid twice.
		if (_event.enemy is Spider && spiders > 0)
		{
			spiders--;
			if (spiders == 0)
			{
				EventManager.AddEvent(new SpiderTempleDeathEvent());
			}
		}
	}

	public virtual void ProcessGameEvent(SpiderTempleDeathEvent _event)
	{
		EventManager.AddEvent(new EarnGoldEvent(GameManager.player, 20));
		// The bubble has no buttons, so a click closes it.
		SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(TextManager.getTextManager().GetText("DungeonSign_SpiderTemple_Death"), null, ImageAlign.left, SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid, GameManager.player.GridPosX, GameManager.player.GridPosY));
		EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
	}
}
