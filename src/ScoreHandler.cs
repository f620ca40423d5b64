using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the run's score: what happened, and the badges gained and lost, for the death, exit and
/// score panels. When the run ends it keeps the run's record and earnings in the InfoCarrier and
/// opens the score screen; leaving that screen takes them home to the kingdom.
/// </summary>
public class ScoreHandler : GameEventHandler
{
	public ScoreData scoreData;
	public AccoladesEnum gainedBadges;
	public AccoladesEnum lostBadges;

	protected float startTime;

	public ScoreHandler(ScoreData _scoreData)
		: base(1)
	{
		scoreData = _scoreData;
		gainedBadges = AccoladesEnum.None;
		lostBadges = AccoladesEnum.None;
		scoreData.activityList = new List<ActivityListStruct>();
		scoreData.accolades = new List<AccoladeBase>();
		startTime = Time.time;
		typeList.Add(typeof(PlayerVictoryEvent));
		typeList.Add(typeof(PlayerDeathEvent));
		typeList.Add(typeof(EnemyDeathEvent));
		typeList.Add(typeof(LevelUpEvent));
		typeList.Add(typeof(ExperienceEvent));
		typeList.Add(typeof(PlayerDealMeleeDamageEvent));
		typeList.Add(typeof(PlayerDealSpellDamageEvent));
		typeList.Add(typeof(SpendManaEvent));
		typeList.Add(typeof(RevealEvent));
		typeList.Add(typeof(DungeonDeathExitEvent));
		typeList.Add(typeof(DungeonExitEvent));
		typeList.Add(typeof(UIIncreaseGoldTextValue));
		typeList.Add(typeof(LeaveScoreScreenEvent));
	}

	public virtual void ProcessGameEvent(PlayerVictoryEvent _event)
	{
		scoreData.victory = true;
	}

	public virtual void ProcessGameEvent(PlayerDeathEvent _event)
	{
		scoreData.victory = false;
	}

	public virtual void ProcessGameEvent(EnemyDeathEvent _event)
	{
		ActivityListStruct activity = new ActivityListStruct();
		activity.enemy = _event.enemy;
		scoreData.activityList.Add(activity);
	}

	public virtual void ProcessGameEvent(LevelUpEvent _event)
	{
		ActivityListStruct activity = new ActivityListStruct();
		activity.levelUp = _event.level;
		scoreData.activityList.Add(activity);
	}

	public virtual void ProcessGameEvent(ExperienceEvent _event)
	{
		scoreData.totalXP += _event.experience;
		scoreData.bonusXP += _event.bonusExperience;
	}

	/// <summary>
	/// Each melee strike is an attack; its damage and a spell's add to the damage dealt.
	/// </summary>
	public virtual void ProcessGameEvent(PlayerDealMeleeDamageEvent _event)
	{
		scoreData.numAttacks++;
		scoreData.totalDamageDealt += _event.damage;
	}

	public virtual void ProcessGameEvent(PlayerDealSpellDamageEvent _event)
	{
		// less the magic resistance the glyph handler takes off
		scoreData.totalDamageDealt += _event.damage - (_event.applyResist ? Mathf.FloorToInt(_event.damage * _event.enemy.GetMagicResist() / 100f) : 0);
	}

	/// <summary>
	/// A glyph's mana, paid when the player has it (after this, by the glyph handler).
	/// </summary>
	public virtual void ProcessGameEvent(SpendManaEvent _event)
	{
		if (_event.player.Mana >= _event.amount)
			scoreData.numManaSpend += _event.amount;
	}

	/// <summary>
	/// A block revealed on the way regenerates health and mana (after this, by the move handler):
	/// it is wasted on each that is already full, and what it gives back is counted.
	/// </summary>
	public virtual void ProcessGameEvent(RevealEvent _event)
	{
		if (!_event.regenEnemy)
		{
			return;
		}
		PlayerObject player = GameManager.player;
		if (player.Health < player.HealthMax)
			scoreData.healthTiles++;
		else
			scoreData.healthTilesWasted++;
		if (player.Mana < player.ManaMax)
			scoreData.manaTiles++;
		else
			scoreData.manaTilesWasted++;
		if (!player.Effects.CheckEffect(typeof(PoisonPlayerEffect)))
			scoreData.healthRegen += Mathf.Min(player.HealthMax - player.Health, Mathf.RoundToInt(player.HealthRegen * player.Level * (player.Effects.CheckEffect(typeof(FastRegenEffect)) ? 2 : 1)));
		if (!player.Effects.CheckEffect(typeof(ManaBurnEffect)))
			scoreData.manaRegen += Mathf.Min(player.ManaMax - player.Mana, player.ManaRegen);
	}

	/// <summary>
	/// Death and surrender: the run ends without the hero.
	/// </summary>
	public virtual void ProcessGameEvent(DungeonDeathExitEvent _event)
	{
		scoreData.survival = false;
		EndRun();
	}

	public virtual void ProcessGameEvent(DungeonExitEvent _event)
	{
		if (!_event.cancelled)
		{
			scoreData.survival = true;
			EndRun();
		}
	}

	/// <summary>
	/// An earnings row of the score screen adds its gold to the shown total.
	/// </summary>
	public virtual void ProcessGameEvent(UIIncreaseGoldTextValue _event)
	{
		_event.textMesh.Text = (int.Parse(_event.textMesh.Text) + _event.increase).ToString();
	}

	/// <summary>
	/// The earnings join the kingdom's gold and the run record waits for the kingdom to save it.
	/// </summary>
	public virtual void ProcessGameEvent(LeaveScoreScreenEvent _event)
	{
		InfoCarrier carrier = InfoCarrier.GetInfoCarrier();
		// A daily started from the start screen has no profile loaded: it goes back there.
		if (carrier.SaveData == null)
		{
			EventManager.AddEvent(new SwitchSceneEvent("StartupScene"));
			return;
		}
		carrier.SaveData.KingdomGold += carrier.LootData.goldTotal;
		carrier.DungeonRunUploadQueue.Add(carrier.DungeonRunData);
		carrier.ReturnedFromDungeon = true;
		EventManager.AddEvent(new SwitchSceneEvent("KingdomScene"));
	}

	/// <summary>
	/// The run record as GameHandler makes a retreat's, the gold and items carried out, then the
	/// score screen.
	/// </summary>
	protected void EndRun()
	{
		InfoCarrier carrier = InfoCarrier.GetInfoCarrier();
		scoreData.playTime = Mathf.RoundToInt(Time.time - startTime);

		DungeonRunSaveData runData = new DungeonRunSaveData(carrier.RunGuid, carrier.SaveData == null ? null : carrier.SaveData.UniqueSaveID);
		carrier.RunGuid = null;
		runData.Class = new TypeWrapper(carrier.ClassChoice);
		runData.Race = new TypeWrapper(carrier.RaceChoice);
		runData.Victory = scoreData.survival && scoreData.victory;
		runData.Escape = scoreData.survival && !scoreData.victory;
		runData.Time = scoreData.playTime;
		runData.DungeonType = new TypeWrapper(carrier.Dungeon);
		runData.Badges = (int)gainedBadges;
		runData.DailyRun = carrier.DailyDungeon;
		carrier.DungeonRunData = runData;
		// The run's chosen quest, and a quest set in this dungeon, is won with the run, else failed.
		foreach (QuestBase quest in GameManager.questManager.CurrentQuests)
		{
			if (quest == carrier.ActiveQuest || (quest.Dungeon != null && quest.Dungeon == carrier.Dungeon))
			{
				quest.Complete = runData.Victory;
				quest.FailedThisRun = !runData.Victory;
			}
		}
		if (runData.Victory)
		{
			EventManager.AddEvent(new SaveStatAccumulatorEvent("DungeonWin", carrier.Dungeon.Name, 1));
			EventManager.AddEvent(new RecordTileWasteEvent(scoreData.healthTilesWasted + scoreData.manaTilesWasted));
		}
		EventManager.AddEvent(new SaveStatAccumulatorEvent("DungeonTime", carrier.Dungeon.Name, scoreData.playTime / 60));

		LootData lootData = new LootData();
		lootData.loot = GameManager.player.Inventory.GetAllItems();
		lootData.goldPocket = GameManager.player.Gold;
		// the pocket is earned only in a value dungeon, by a hero who survived (MonsterKillStatPanel)
		lootData.goldTotal = carrier.IsValueDungeon && scoreData.survival ? lootData.goldPocket : 0;
		carrier.LootData = lootData;
		carrier.ScoreData = scoreData;

		new GameObject("ScoreScreenManager").AddComponent<ScoreScreenManager>();
	}
}
