/// <summary>
/// The Wizard's gold class challenge.
/// </summary>
public class WizardQuest_03 : QuestBase
{
	public WizardQuest_03()
		: base("WizardQuest_03")
	{
		classList.Add(typeof(ClassWizard));
		reward = 100;
	}
}
