/// <summary>
/// The advisor's hidden tutorial step that explains preparations.
/// </summary>
public class AdvisorTutExplainPreparationQuest_2 : QuestBase
{
	public AdvisorTutExplainPreparationQuest_2()
		: base("AdvisorTutExplainPreparationQuest_2")
	{
		hidden = true;
	}
}
