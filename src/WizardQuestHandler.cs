/*
 * Gives five quest speakers their lines. Each registered event type has its own overload, which
 * passes a fixed text key and the event's actor to one shared helper. Nothing is kept between
 * calls, so a speaker says its line every time.
 */
using UnityEngine;

/// <summary>
/// The wizard quests' speakers: each says its own line whenever it is spoken to.
/// </summary>
public class WizardQuestHandler : GameEventHandler
{
	public WizardQuestHandler()
		: base(HandlerManager.Layer.Game)
	{
		typeList.Add(typeof(FindTinkerEvent));
		typeList.Add(typeof(FindTransmuterEvent));
		typeList.Add(typeof(GoblinForemanEvent));
		typeList.Add(typeof(PaladinBronzeSpeakEvent));
		typeList.Add(typeof(TransmuterSilverSpeakEvent));
	}

	public virtual void ProcessGameEvent(FindTinkerEvent _event)
	{
		Speak("DungeonSign_Tinker", _event.actor);
	}

	public virtual void ProcessGameEvent(FindTransmuterEvent _event)
	{
		Speak("DungeonSign_Transmuter", _event.actor);
	}

	public virtual void ProcessGameEvent(GoblinForemanEvent _event)
	{
		Speak("DungeonSign_GoblinForeman", _event.actor);
	}

	public virtual void ProcessGameEvent(PaladinBronzeSpeakEvent _event)
	{
		Speak("DungeonSign_PaladinBronze", _event.actor);
	}

	public virtual void ProcessGameEvent(TransmuterSilverSpeakEvent _event)
	{
		Speak("DungeonSign_TransmuterSilver", _event.actor);
	}

	/// <summary>
	/// Opens a speech bubble with the actor's portrait at the actor's grid cell and queues it as a
	/// popup.
	/// </summary>
	private void Speak(string _key, EnemyBase _actor)
	{
		Vector2 pos = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid, _actor.GridPosX, _actor.GridPosY);
		SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(TextManager.getTextManager().GetText(_key), _actor.GetPortrait(2, 2), ImageAlign.left, pos);
		EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
	}
}
