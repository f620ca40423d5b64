using System;
using System.Collections.Generic;

/// <summary>
/// Registered while an advisor hands panel is up. The first event of the panel's close type
/// closes it, finishes its quest, fires its close events and ends the panel's wait.
/// </summary>
public class AdvisorHandsPanelHandler : GameEventHandler
{
	private AdvisorHandsPanel panel;
	private List<GameEvent> onCloseFireEventList;
	private TypeWrapper questType;

	public AdvisorHandsPanelHandler(AdvisorHandsPanel _panel, Type _closeEventType, List<GameEvent> _onCloseFireEventList, TypeWrapper _questType)
		: base(50)
	{
		typeList.Add(_closeEventType);
		panel = _panel;
		onCloseFireEventList = _onCloseFireEventList;
		questType = _questType;
	}

	public override void ProcessGameEvent(GameEvent _event)
	{
		EventManager.RemoveHandler(this);
		panel.Destroy();
		foreach (QuestBase quest in KingdomManager.questManager.CurrentQuests)
		{
			if (quest.GetType() == questType.Type)
			{
				KingdomManager.questManager.CompleteQuest(quest);
				break;
			}
		}
		foreach (GameEvent closeEvent in onCloseFireEventList)
		{
			EventManager.AddEvent(closeEvent);
		}
		EventManager.AddEvent(new UIAnimationEndedEvent());
	}
}
