/// <summary>
/// Kill a monster of one type. A level of -1 accepts the monster at any level; otherwise it
/// must be at least that level.
/// </summary>
public class KillMonsterTask : TaskBase
{
	protected int level;
	protected TypeWrapper monsterType;

	public KillMonsterTask(int _level, int _progress, TypeWrapper _monsterType)
	{
		level = _level;
		progress = _progress;
		monsterType = _monsterType;
	}

	public override string GetTaskString(bool _withProgress)
	{
		string monsterName = monsterType.Type != null ? monsterType.Type.Name : string.Empty;
		string text;
		if (level < 0)
		{
			text = string.Format(TextManager.getTextManager().GetText("AdvisorTask_KillMonster"), monsterName);
		}
		else
		{
			text = string.Format(TextManager.getTextManager().GetText("AdvisorTask_KillMonsterLevel"), monsterName, level);
		}
		if (_withProgress)
		{
			text += " (" + progress + ")";
		}
		return text;
	}
}
