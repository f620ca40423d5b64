/// <summary>
/// Gorgon player class whose only addition is the petrify experience trait.
/// </summary>
public class ClassGorgon : PlayerClass
{
	public ClassGorgon()
		: base("Gorgon", 22581, 53259)
	{
		traits.Add(typeof(PetrifyExperienceEffect));
	}
}
