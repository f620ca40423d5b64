/// <summary>
/// The kingdom's current mode; SetStateEvent moves between them and buildings redraw their
/// overlays for each.
/// </summary>
public enum KingdomState
{
	Building,
	RaceClassChoice,
	Preparation,
	Map,
	OnMission,
	Nightfall,
	QuestCompletion,
	TaskCompletion,
	DailyPreparation
}
