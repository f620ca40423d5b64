using UnityEngine;

/// <summary>
/// Each gravestone shows its own epitaph when it is read.
/// </summary>
public class GraveStoneHandler : GameEventHandler
{
	public GraveStoneHandler()
		: base(HandlerManager.Layer.Game)
	{
		typeList.Add(typeof(GraveStoneReadEvent01));
		typeList.Add(typeof(GraveStoneReadEvent02));
	}

	public virtual void ProcessGameEvent(GraveStoneReadEvent01 _event)
	{
		Read("DungeonSign_GraveStone01", _event.item);
	}

	public virtual void ProcessGameEvent(GraveStoneReadEvent02 _event)
	{
		Read("DungeonSign_GraveStone02", _event.item);
	}

	private void Read(string _key, QuestTrigger _stone)
	{
		Vector2 pos = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid, _stone.gridX, _stone.gridY);
		SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(TextManager.getTextManager().GetText(_key), null, ImageAlign.left, pos);
		EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
		// an epitaph read is lore for the codex
		EventManager.AddEvent(new CodexAddLoreEntryEvent(_key));
	}
}
