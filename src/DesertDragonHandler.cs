/*
 * Runs the desert dragon's encounter from two events. The first curse event sets triggered, curses
 * the player, pops up the dragon's sign text beside grid cell (2,3) and queues the plant event.
 * That event queues three DesertPlant spawns at the player's level in the current grid.
 */
using UnityEngine;

/// <summary>
/// The desert dragon speaks once: it locks a curse on the player, then spawns three plants on clear
/// cells.
/// </summary>
public class DesertDragonHandler : GameEventHandler
{
	private bool triggered;

	public DesertDragonHandler()
		: base(HandlerManager.Layer.Game)
	{
		typeList.Add(typeof(DesertDragonLockCurseEvent));
		typeList.Add(typeof(DesertDragonSpawnPlantsEvent));
	}

	public virtual void ProcessGameEvent(DesertDragonLockCurseEvent _event)
	{
		// Later curse events are ignored, so all of this happens once per handler.
		if (!triggered)
		{
			triggered = true;
			GameManager.player.Effects.AddEffect(typeof(CursedEffect));
			SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(TextManager.getTextManager().GetText("DungeonSign_DesertDragon"), null, ImageAlign.left, SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid, 2, 3));
			EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
			EventManager.AddEvent(new DesertDragonSpawnPlantsEvent());
		}
	}

	public virtual void ProcessGameEvent(DesertDragonSpawnPlantsEvent _event)
	{
		for (int i = 0; i < 3; i++)
		{
			EventManager.AddEvent(new EnemySpawnEvent(typeof(DesertPlant), GameManager.player.Level, GameManager.gridManager.CurrentGrid, new GridPos(-1, -1)));
		}
	}
}
