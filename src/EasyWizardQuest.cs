/// <summary>
/// The Wizard's bronze class challenge.
/// </summary>
public class EasyWizardQuest : QuestBase
{
	public EasyWizardQuest()
		: base("EasyWizardQuest")
	{
		classList.Add(typeof(ClassWizard));
		reward = 25;
	}
}
