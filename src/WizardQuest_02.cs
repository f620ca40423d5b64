/// <summary>
/// The Wizard's silver class challenge.
/// </summary>
public class WizardQuest_02 : QuestBase
{
	public WizardQuest_02()
		: base("WizardQuest_02")
	{
		classList.Add(typeof(ClassWizard));
		reward = 50;
	}
}
