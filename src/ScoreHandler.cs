/// <summary>
/// Keeps the run's score: what happened, and the badges gained and lost, for the death, exit and
/// score panels.
/// </summary>
public class ScoreHandler : GameEventHandler
{
	public ScoreData scoreData;
	public AccoladesEnum gainedBadges;
	public AccoladesEnum lostBadges;

	public ScoreHandler(ScoreData _scoreData)
		: base(1)
	{
		scoreData = _scoreData;
		gainedBadges = AccoladesEnum.None;
		lostBadges = AccoladesEnum.None;
		typeList.Add(typeof(PlayerVictoryEvent));
		typeList.Add(typeof(PlayerDeathEvent));
	}

	public virtual void ProcessGameEvent(PlayerVictoryEvent _event)
	{
		scoreData.victory = true;
	}

	public virtual void ProcessGameEvent(PlayerDeathEvent _event)
	{
		scoreData.victory = false;
	}
}
