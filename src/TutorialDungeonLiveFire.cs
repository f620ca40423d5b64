public class TutorialDungeonLiveFire : DungeonBuilderBase
{
	public TutorialDungeonLiveFire()
		: base("TutorialDungeonLiveFire", 20, 20, 10f, false)
	{
		handlers.Add(typeof(TutorialLiveFireHandler));
	}
}
