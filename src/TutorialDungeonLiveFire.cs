public class TutorialDungeonLiveFire : DungeonBuilderBase
{
	public TutorialDungeonLiveFire()
		: base("TutorialDungeonLiveFire", 20, 20, 10f, false)
	{
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new TutorialLiveFireHandler());
	}
}
