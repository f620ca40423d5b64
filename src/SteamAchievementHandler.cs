/*
 * Turns game events into Steam achievement and stat updates. The constructor adds event types to
 * the inherited typeList and loads the stored DungeonTime stat. Each ProcessGameEvent overload
 * updates in-memory counters, flags or candidate lists, then calls RegisterAchievement or
 * IncreaseAchievementStat. Several handlers share state. convertingShop links a shop pickup to the
 * next item conversion. burnedEnemy and ignoreForBurn link a burn marker to a later death. The two
 * cannon lists link damage, level-ups, reveals and deaths. petrifyExp links a petrify to the next
 * experience award. Every Steam call is skipped when Steamworks.SteamInterface is null.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class SteamAchievementHandler : GameEventHandler
{   
  /// <summary>
  /// Level-10 bosses the player has hit by melee, spell or knockback. A LevelUpEvent copies them
  /// into bossCannonListConfirm, and a RevealEvent drops any that are back at full health.
  /// </summary>
  List<EnemyBase> bossCannonList;
  /// <summary>
  /// Candidates that were already damaged before a level-up. If one of these dies in a standard
  /// dungeon, EnemyDeathEvent registers ACHIEVEMENT_LEVELCANNON.
  /// </summary>
  List<EnemyBase> bossCannonListConfirm;

  /// <summary>
  /// Enemies seen with PhysicalResistEffect when first damaged. CheckForIrresistible compares later
  /// hits against this record.
  /// </summary>
  List<EnemyBase> phyResists;
  /// <summary>
  /// Enemies seen with MagicResistEffect when first damaged. Losing the effect later counts as
  /// breaking the resistance.
  /// </summary>
  List<EnemyBase> magResists;

  /// <summary>
  /// Distinct god runtime types whose boon was recorded. Only additions of new types move the
  /// count, so the counts of 2 and 4 are each reached once.
  /// </summary>
  List<Type> usedGods;

  /// <summary>
  /// Codex entries that must all be present in InfoCarrier.CodexEntries for ACHIEVEMENT_GODCODEX.
  /// The match is an exact string comparison, so every entry must be spelled exactly as the codex
  /// stores it.
  /// </summary>
  List<string> likeStrings;

  /// <summary>
  /// Counts every PlayerConvertBonusEvent in this instance, with no dungeon filter. The count is
  /// kept in memory, not in a Steam stat.
  /// </summary>
  int convertCount;

  /// <summary>
  /// The DungeonTime value at the last progress report, or the value loaded in the constructor.
  /// SaveStatAccumulatorEvent compares against it to detect threshold crossings.
  /// </summary>
  uint dungeonTimeUpdate;

  /// <summary>
  /// Enemy marked by BurnSetMarkerEvent. The mark is cleared when the player hits it by melee, by
  /// knockback, or by any spell after the first. If the enemy dies while still marked in a standard
  /// dungeon, ACHIEVEMENT_BURNKILL is registered.
  /// </summary>
  EnemyBase burnedEnemy;
  /// <summary>
  /// Lets exactly one spell-damage event on the marked enemy pass without clearing the mark.
  /// </summary>
  bool ignoreForBurn;

  //Is initialized to unreachable value to prevent false positive on the first enemy in a dungeon
  int petrifyExp = -1;
  /// <summary>
  /// Deaths of slowed, experience-giving enemies in standard dungeons. The equality test registers
  /// on the fifth death only.
  /// </summary>
  int slowCount;

  /// <summary>
  /// Glyph-driven wall removals in standard dungeons. Reaching exactly 10 registers the achievement
  /// once.
  /// </summary>
  int knockWallCount;

  /// <summary>
  /// Set once all three effects were seen together, so later test events skip the check.
  /// </summary>
  bool roboCop;
  /// <summary>
  /// Prevents repeated ACHIEVEMENT_DAMAGE registrations from this instance.
  /// </summary>
  bool achievedDamage;

  /// <summary>
  /// Distinct cure types used. Because a type is only added when new, the count reaches 5 once.
  /// </summary>
  List<CureTypeEnum> cureMethods;

  //Various completion flags
  bool sponsorDone;
  /// <summary>
  /// Each flag, once set, makes its check be skipped on later SetStateEvents. theologian is set in
  /// ProcessGameEvent(CodexAddGodLikeEntryEvent) rather than here and starts at the default false.
  /// </summary>
  bool fullKingdom;
  bool fullBronze;
  bool fullSilver;
  bool fullGold;
  bool unlockedVamp;
  bool unlockedGorgon;
  bool unlockedDragon;
  bool unlockedGoat;
  bool theologian;

  /// <summary>
  /// Item from a spent shop picked up in a standard dungeon. Any move, melee, spell or knockback
  /// event clears it. A PlayerConvertItemEvent only counts toward BoughtConvert if the conversion
  /// comes before any of those.
  /// </summary>
  InventoryItem convertingShop;

  /// <summary>
  /// When true, RegisterAchievement logs achievements that are already unlocked instead of staying
  /// silent.
  /// </summary>
  bool showAlreadyAchieved;

  /// <summary>
  /// AllQuestsCompleted requires every one of these 15 quest types in CompleteQuests before
  /// ACHIEVEMENT_BRONZE is registered.
  /// </summary>
  Type[] fullBronzeQuests = new Type[15] {
    typeof(EasyMonkQuest),
    typeof(EasyBloodMageQuest),
    typeof(EasyFighterQuest),
    typeof(EasyBerserkerQuest),
    typeof(EasyRogueQuest),
    typeof(EasyAssassinQuest),
    typeof(EasyPriestQuest),
    typeof(EasyPaladinQuest),
    typeof(EasyWizardQuest),
    typeof(EasyThiefQuest),
    typeof(EasySorcererQuest),
    typeof(EasyWarlordQuest),
    typeof(EasyCrusaderQuest),
    typeof(EasyTransmuterQuest),
    typeof(EasyTinkerQuest),
  };
  /// <summary>
  /// Quest types checked for ACHIEVEMENT_SILVER, in the same way as the bronze list.
  /// </summary>
  Type[] fullSilverQuests = new Type[15] {
    typeof(MonkQuest_02),
    typeof(BloodMageQuest_02),
    typeof(FighterQuest_02),
    typeof(BerserkerQuest_02),
    typeof(RogueQuest_02),
    typeof(AssassinQuest_01),
    typeof(PriestQuest_02),
    typeof(PaladinQuest_02),
    typeof(WizardQuest_02),
    typeof(ThiefQuest_02),
    typeof(SorcererQuest_02),
    typeof(WarlordQuest_02),
    typeof(CrusaderQuest_02),
    typeof(TransmuterQuest_02),
    typeof(TinkerQuest_02),
  };
  /// <summary>
  /// Quest types checked for ACHIEVEMENT_GOLD, in the same way as the bronze list.
  /// </summary>
  Type[] fullGoldQuests = new Type[15] {
    typeof(MonkQuest_03),
    typeof(BloodMageQuest_03),
    typeof(FighterQuest_03),
    typeof(BerserkerQuest_03),
    typeof(RogueQuest_03),
    typeof(AssassinQuest_03),
    typeof(PriestQuest_03),
    typeof(PaladinQuest_03),
    typeof(WizardQuest_03),
    typeof(ThiefQuest_03),
    typeof(SorcererQuest_03),
    typeof(WarlordQuest_03),
    typeof(CrusaderQuest_03),
    typeof(TransmuterQuest_03),
    typeof(TinkerQuest_03),
  };

  /// <summary>
  /// ACHIEVEMENT_MAXKINGDOM counts kingdom buildings whose exact runtime type is in this set and
  /// compares that count with the set's size of 16.
  /// </summary>
  HashSet<Type> fullBuildings = new HashSet<Type> 
  {
    typeof(AdventurersGuild_lvl3),
    typeof(ThiefDen_lvl3),
    typeof(Church_lvl3),
    typeof(WizardsTower_lvl3),
    typeof(Alchemist_lvl2),
    typeof(Bank_lvl3),
    typeof(Bazaar_lvl3),
    typeof(BlackSmith_lvl3),
    typeof(DwarfHome_lvl1),
    typeof(ElfHome_lvl1),
    typeof(HalflingHome_lvl1),
    typeof(GnomeHome_lvl1),
    typeof(OrcHome_lvl1),
    typeof(GoblinHome_lvl1),
    typeof(ExplorerGuild_lvl2),
    typeof(Witch_lvl3),
  };

  /// <summary>
  /// Most types added to typeList here have a matching ProcessGameEvent overload below.
  /// </summary>
  public SteamAchievementHandler() :
  base(600)
	{
    typeList.Add(typeof(LevelUpEvent));
    typeList.Add(typeof(PlayerDealMeleeDamageEvent));
    typeList.Add(typeof(PlayerDealSpellDamageEvent));
    typeList.Add(typeof(EnemyKnockBackEvent));
    typeList.Add(typeof(RevealEvent));
    typeList.Add(typeof(EnemyDeathEvent));
    typeList.Add(typeof(EnemySpawnEvent));
    typeList.Add(typeof(EnemyPetrifyEvent));
    typeList.Add(typeof(ExperienceEvent));
    typeList.Add(typeof(PlayerConvertBonusEvent));
    typeList.Add(typeof(PlayerConvertItemEvent));
    typeList.Add(typeof(BurnSetMarkerEvent));
    typeList.Add(typeof(TestRoboCopEvent));
    typeList.Add(typeof(WallRemoveEvent));
    typeList.Add(typeof(RecordGodBoonEvent));
    typeList.Add(typeof(RecordAchieveHealthEvent));
    typeList.Add(typeof(RecordAchieveManaEvent));
    typeList.Add(typeof(RecordAchieveDamageEvent));
    typeList.Add(typeof(RecordEnemyRegenLossEvent));
    typeList.Add(typeof(PlayerPoisonCureEvent));
    typeList.Add(typeof(RecordTileWasteEvent));
    typeList.Add(typeof(SetStateEvent));
    typeList.Add(typeof(LockerNotifyAchievementEvent));
    typeList.Add(typeof(ReportPrepCostEvent));
    typeList.Add(typeof(CodexAddGodLikeEntryEvent));
    typeList.Add(typeof(ShopPickupEvent));
    typeList.Add(typeof(MoveEvent));
    typeList.Add(typeof(SaveStatAccumulatorEvent));

		// The boolean flags, counters and convertingShop not assigned here start at their defaults
		// of false, 0 and null.
		bossCannonList = new List<EnemyBase>();
		bossCannonListConfirm = new List<EnemyBase>();
    phyResists = new List<EnemyBase>();
    magResists = new List<EnemyBase>();
    usedGods = new List<Type>();
    cureMethods = new List<CureTypeEnum>();
    sponsorDone = false;
    fullKingdom = false;
    fullBronze = false;
    fullSilver = false;
    fullGold = false;
    unlockedVamp = false;
    unlockedGorgon = false;
    unlockedDragon = false;
    unlockedGoat = false;

    likeStrings = new List<string>();
    // Every entry is this prefix plus a fixed codex key, giving 44 entries in all.
    string god = "4";
    likeStrings.Add(god + "|info|GodHappy_GlowingGuardian_01");
    likeStrings.Add(god + "|info|GodHappy_GlowingGuardian_04");
    likeStrings.Add(god + "|info|GodHappy_GlowingGuardian_05");
    likeStrings.Add(god + "|info|GodHappy_GlowingGuardian_06");
    likeStrings.Add(god + "|info|GodHappy_GlowingGuardian_07");
    likeStrings.Add(god + "|info|GodHappy_GlowingGuardian_08");
    likeStrings.Add(god + "|info|GodHappy_GlowingGuardian_09");
    likeStrings.Add(god + "|info|GodAngry_GlowingGuardian_02");
    likeStrings.Add(god + "|info|GodAngry_GlowingGuardian_03");
    likeStrings.Add(god + "|info|GodAngry_GlowingGuardian_04");
    likeStrings.Add(god + "|info|GodAngry_GlowingGuardian_05");
    likeStrings.Add(god + "|info|GodAngry_GlowingGuardian_06");
    likeStrings.Add(god + "|info|GodAngry_GlowingGuardian_07");
    likeStrings.Add(god + "|info|GodHappy_Binlor_01");
    likeStrings.Add(god + "|info|GodHappy_Binlor_02");
    likeStrings.Add(god + "|info|GodAngry_Binlor_01");
    likeStrings.Add(god + "|info|GodAngry_Binlor_02");
    likeStrings.Add(god + "|info|GodHappy_Earthmother_01");
    likeStrings.Add(god + "|info|GodHappy_Earthmother_02");
    likeStrings.Add(god + "|info|GodAngry_Earthmother_01");
    likeStrings.Add(god + "|info|GodAngry_Earthmother_03");
    likeStrings.Add(god + "|info|GodHappy_TikkiTooki_01");
    likeStrings.Add(god + "|info|GodHappy_TikkiTooki_02");
    likeStrings.Add(god + "|info|GodHappy_TikkiTooki_03");
    likeStrings.Add(god + "|info|GodHappy_TikkiTooki_04");
    likeStrings.Add(god + "|info|GodAngry_TikkiTooki_01");
    likeStrings.Add(god + "|info|GodAngry_TikkiTooki_02");
    likeStrings.Add(god + "|info|GodHappy_MysteraAnnur_02");
    likeStrings.Add(god + "|info|GodAngry_MysteraAnnur_02");
    likeStrings.Add(god + "|info|GodAngry_MysteraAnnur_03");
    likeStrings.Add(god + "|info|GodHappy_Taurog_01");
    likeStrings.Add(god + "|info|GodHappy_Taurog_02");
    likeStrings.Add(god + "|info|GodHappy_Taurog_03");
    likeStrings.Add(god + "|info|GodAngry_Taurog_01");
    likeStrings.Add(god + "|info|GodHappy_JehoraJeheyu");
    likeStrings.Add(god + "|info|GodAngry_JehoraJeheyu");
    likeStrings.Add(god + "|info|GodHappy_Dracul_01");
    likeStrings.Add(god + "|info|GodHappy_Dracul_02");
    likeStrings.Add(god + "|info|GodHappy_Dracul_03");
    likeStrings.Add(god + "|info|GodHappy_Dracul_04");
    likeStrings.Add(god + "|info|GodHappy_Dracul_05");
    likeStrings.Add(god + "|info|GodAngry_Dracul_01");
    likeStrings.Add(god + "|info|GodAngry_Dracul_02");
    likeStrings.Add(god + "|info|GodAngry_Dracul_03");

    //Need to do this here in case the game is loaded before the achievement manager
    //Otherwise we would see the achievement fired off again, which is pretty dumb
    if (Steamworks.SteamInterface != null)
    {
        // Seeds dungeonTimeUpdate from the stored stat, so the first later
        // SaveStatAccumulatorEvent does not re-report thresholds already passed. If GetStat fails,
        // dungeonTimeUpdate stays 0 and nothing is registered.
        int statvalue = 0;
        if (Steamworks.SteamInterface.Stats.GetStat("DungeonTime", out statvalue))
        {
            dungeonTimeUpdate = Convert.ToUInt32(statvalue);
            if (dungeonTimeUpdate >= 360000)
            {
                RegisterAchievement("ACHIEVEMENT_PLAYTIME");
            }
        }
    }
  }

  /// <summary>
  /// Read-modify-write of a Steam int stat: get, add _amount, set, then store. For example, a
  /// stored 7 plus 1 writes 8. If GetStat fails, the method only logs and writes nothing.
  /// </summary>
  void IncreaseAchievementStat(string _statName, int _amount)
  {
    //Have to do this to make achievements work in the editor
    if (Steamworks.SteamInterface == null)
    {
      return;
    }

    int statvalue = 0;
    if (Steamworks.SteamInterface.Stats.GetStat(_statName, out statvalue))
    {
      Steamworks.SteamInterface.Stats.SetStat(_statName, statvalue + _amount);
      Steamworks.SteamInterface.Stats.StoreStats();
    }
    else
    {
      UnityEngine.Debug.Log("Error finding achievement-related int value");
    }
  }

  /// <summary>
  /// Sets and stores the achievement only when Steam reports it as not yet unlocked. Callers can
  /// therefore invoke it repeatedly; later calls change nothing and at most log.
  /// </summary>
  void RegisterAchievement(string _achievementName)
  {
    bool achievement = false;

    //Have to do this to make achievements work in the editor
    if (Steamworks.SteamInterface == null)
    {
      return;
    }

    if (Steamworks.SteamInterface.Stats.GetAchievement(_achievementName, out achievement))
    {
      if (!achievement)
      {
        Steamworks.SteamInterface.Stats.SetAchievement(_achievementName);
        Steamworks.SteamInterface.Stats.StoreStats();
      }
      else if (showAlreadyAchieved)
      {
        UnityEngine.Debug.Log("You've already got " + _achievementName);
      }
    }
    else
    {
      UnityEngine.Debug.Log("Error finding achievement state");
    }
  }

  /// <summary>
  /// Returns false for the listed tutorial and starting dungeons. Otherwise the dungeon must be
  /// non-puzzle and have IsValueDungeon set. Most in-dungeon achievements depend on this.
  /// </summary>
  bool IsStandardDungeon()
  {
    InfoCarrier info = InfoCarrier.GetInfoCarrier();
    if (info.Dungeon == typeof(TutorialDungeonLiveFire) || info.Dungeon == typeof(TutorialDungeon01) ||
      info.Dungeon == typeof(TutorialDungeon02) || info.Dungeon == typeof(TutorialDungeon03) ||
      info.Dungeon == typeof(TutorialDungeon04) || info.Dungeon == typeof(StartingDungeon01) ||
      info.Dungeon == typeof(StartingDungeon02) || info.Dungeon == typeof(StartingDungeon03) ||
      info.Dungeon == typeof(SimpleDungeon01))
    {
      return false;
    }

    return !info.IsPuzzleDungeon && InfoCarrier.GetInfoCarrier().IsValueDungeon;
  }

  /// <summary>
  /// Remembers the bought item so that a conversion of that same object, with no event clearing it
  /// in between, can count.
  /// </summary>
  public virtual void ProcessGameEvent(ShopPickupEvent _event)
  {
    if (_event.shop.spent && IsStandardDungeon())
    {
      convertingShop = _event.shop.item;
    }
  }

  /// <summary>
  /// Reads the DungeonTime stat without writing it. The stat is only used to report progress and to
  /// register ACHIEVEMENT_PLAYTIME. A changeNum of zero or less logs a warning but does not stop
  /// the check.
  /// </summary>
  public virtual void ProcessGameEvent(SaveStatAccumulatorEvent _event)
  {
    if (Steamworks.SteamInterface == null)
    {
      return;
    }

    if (_event.statCode == "DungeonTime")
    {
      if (_event.changeNum <= 0)
      {
        UnityEngine.Debug.LogWarning("Attempted to add ZERO to " + _event.statCode + " stat");
      }
      int statvalue = 0;
      if (Steamworks.SteamInterface.Stats.GetStat("DungeonTime", out statvalue))
      {
        uint progress;
        uint goal = 6000; // Play 100 Hours

        // The float division is truncated by the cast. For example, 200000 / 60.0 gives 3333 of
        // the goal 6000, and 360000 maps exactly to 6000.
        progress = (uint)(statvalue / 60.0f);

        // The thresholds 180000, 252000 and 324000 give progress 3000, 4200 and 5400 of 6000. For
        // example, moving from a stored 170000 to 185000 crosses 180000 and reports 3083/6000.
        // dungeonTimeUpdate then becomes 185000, so that threshold is not reported again.
        bool updateValue = false;

        // Update the progress bar at 50, 70 and 90 hours
        if (dungeonTimeUpdate < 180000 && statvalue >= 180000)
        {
          updateValue = true;
        };
        if (dungeonTimeUpdate < 252000 && statvalue >= 252000)
        {
          updateValue = true;
        };
        if (dungeonTimeUpdate < 324000 && statvalue >= 324000)
        {
          updateValue = true;
        };

        // Progress is only indicated below the completion value; at or above it the achievement is
        // registered instead.
        if (statvalue < 360000 && updateValue == true)
        {
          Steamworks.SteamInterface.Stats.IndicateAchievementProgress("ACHIEVEMENT_PLAYTIME", progress, goal);
          dungeonTimeUpdate = Convert.ToUInt32(statvalue);
        }
        if (statvalue >= 360000)
        {
          //Dungeon Delver complete
          RegisterAchievement("ACHIEVEMENT_PLAYTIME");
        }
      }
      else
      {
        UnityEngine.Debug.Log("Error finding achievement-related int value");
      }
    }
  }

  /// <summary>
  /// Matches by reference against the remembered shop item. Only a conversion of that exact object
  /// counts.
  /// </summary>
  public virtual void ProcessGameEvent(PlayerConvertItemEvent _event)
  {
    if (convertingShop == _event.item)
    {
      //Have to do this to make achievements work in the editor
      if (Steamworks.SteamInterface == null)
      {
        return;
      }

      // The stat is incremented first and then read back, so the stat value on Steam decides the
      // threshold of 10 conversions across sessions.
      IncreaseAchievementStat("BoughtConvert", 1);

      int statvalue = 0;
      if (Steamworks.SteamInterface.Stats.GetStat("BoughtConvert", out statvalue))
      {
        if (statvalue >= 10)
        {
          //Converter complete
          RegisterAchievement("ACHIEVEMENT_BUYCONVERT");
        }
      }
      else
      {
        UnityEngine.Debug.Log("Error finding achievement-related int value");
      }
      // Clearing the item makes one purchase count at most once.
      convertingShop = null;
    }
  }

  public virtual void ProcessGameEvent(MoveEvent _event)
  {
    convertingShop = null;
  }

  /// <summary>
  /// Copies the required entries, removes each one present in the codex, and completes when nothing
  /// remains. For example, if 43 of the 44 are read, one remains and nothing happens. The
  /// theologian flag stops this scan once the achievement is registered.
  /// </summary>
  public virtual void ProcessGameEvent(CodexAddGodLikeEntryEvent _event)
  {
    if (!theologian)
    {
      List<string> unreadStrings = new List<string>();
      unreadStrings.AddRange(likeStrings);

      foreach (string codex in InfoCarrier.GetInfoCarrier().CodexEntries)
      {
        if (unreadStrings.Contains(codex))
        {
          unreadStrings.Remove(codex);
        }
      }

      if (unreadStrings.Count == 0)
      {
        theologian = true;
        //Theologian complete
        RegisterAchievement("ACHIEVEMENT_GODCODEX");
      }
    }
  }

  public virtual void ProcessGameEvent(ReportPrepCostEvent _event)
  {
    // A spend of 300 or more qualifies; 299 does not.
    if (_event.prepSpending >= 300)
    {
      //Better prepared complete
      RegisterAchievement("ACHIEVEMENT_PREPARATIONS");
    }
  }

  /// <summary>
  /// Checks each level-2 or level-3 Adventurers Guild, matched by exact type. A guild qualifies
  /// only when every LockerSlot holds an item and it has no LockerSlot_reclaim slot. Each
  /// qualifying guild calls RegisterAchievement, which ignores repeats.
  /// </summary>
  public virtual void ProcessGameEvent(LockerNotifyAchievementEvent _event)
  {
    foreach (BuildingBase kingdomBuilding in KingdomManager.kingdom.Buildings)
    {
      if (kingdomBuilding.GetType() == typeof(AdventurersGuild_lvl2) || kingdomBuilding.GetType() == typeof(AdventurersGuild_lvl3))
      {
        bool fullLockers = true;
        foreach (BuildingSlot slot in kingdomBuilding.Slots)
        {
          if (slot.GetType() == typeof(LockerSlot))
          {
            LockerSlot lSlot = slot as LockerSlot;
            if (lSlot.Item == null)
            {
              fullLockers = false;
            }
          }

          if (slot.GetType() == typeof(LockerSlot_reclaim))
          {
            fullLockers = false;
          }
        }

        if (fullLockers)
        {
          //Keymaster complete
          RegisterAchievement("ACHIEVEMENT_LOCKER");
        }
      }
    }
  }

  /// <summary>
  /// ACHIEVEMENT_MAXGUILD needs any one of the four level-3 buildings. ACHIEVEMENT_MAXKINGDOM
  /// counts matches against fullBuildings.
  /// </summary>
  void CheckBuildingCompletion()
  {
    //Patron of the arts complete, first check if we've already obtained it
    if (!sponsorDone)
    {
      foreach (BuildingBase kingdomBuilding in KingdomManager.kingdom.Buildings)
      {
        if (kingdomBuilding.GetType() == typeof(AdventurersGuild_lvl3) || kingdomBuilding.GetType() == typeof(ThiefDen_lvl3) ||
            kingdomBuilding.GetType() == typeof(Church_lvl3) || kingdomBuilding.GetType() == typeof(WizardsTower_lvl3))
        {
          sponsorDone = true;
        }
      }

      if (sponsorDone)
      {
        RegisterAchievement("ACHIEVEMENT_MAXGUILD");
      }
    }

    //A kingdom to call my own, similar
    if (!fullKingdom)
    {
      // For example, 15 matching buildings out of 16 leave fullKingdom false, so the count is
      // redone on the next SetStateEvent.
      int buildingFoundCount = 0;
      for (int i = 0; i < KingdomManager.kingdom.Buildings.Count; i++)
      {
        if (fullBuildings.Contains(KingdomManager.kingdom.Buildings[i].GetType()))
        {
          buildingFoundCount++;
        }
      }

      if (buildingFoundCount == fullBuildings.Count)
      {
        fullKingdom = true;
        RegisterAchievement("ACHIEVEMENT_MAXKINGDOM");
      }
    }
  }

  /// <summary>
  /// Stops at the first quest missing from CompleteQuests. An empty array returns true.
  /// </summary>
  bool AllQuestsCompleted(Type[] quests)
  {
    for (int i = 0; i < quests.Length; i++)
    {
      if (!KingdomManager.questManager.CompleteQuests.Contains(quests[i]))
      {
        return false;
      }
    }

    return true;
  }

  /// <summary>
  /// Each tier is tested independently, so one SetStateEvent can register more than one tier.
  /// </summary>
  void CheckChallengeCompletion()
  {
    if (!fullBronze && AllQuestsCompleted(fullBronzeQuests))
    {
      fullBronze = true;
      RegisterAchievement("ACHIEVEMENT_BRONZE");
    }

    if (!fullSilver && AllQuestsCompleted(fullSilverQuests))
    {
      fullSilver = true;
      RegisterAchievement("ACHIEVEMENT_SILVER");
    }

    if (!fullGold && AllQuestsCompleted(fullGoldQuests))
    {
      fullGold = true;
      RegisterAchievement("ACHIEVEMENT_GOLD");
    }
  }

  /// <summary>
  /// The three class achievements depend on completed quests. The goat one depends on a
  /// GoatGlade_lvl1 building of that exact type being present.
  /// </summary>
  void CheckClassUnlocks()
  {
    if (!unlockedDragon && KingdomManager.questManager.CompleteQuests.Contains(typeof(HalfDragonQuest)))
    {
      unlockedDragon = true;
      RegisterAchievement("ACHIEVEMENT_HALFDRAGON");
    }

    if (!unlockedVamp && KingdomManager.questManager.CompleteQuests.Contains(typeof(VampireClassQuest)))
    {
      unlockedVamp = true;
      RegisterAchievement("ACHIEVEMENT_VAMPIRE");
    }

    if (!unlockedGorgon && KingdomManager.questManager.CompleteQuests.Contains(typeof(GorgonClassQuest)))
    {
      unlockedGorgon = true;
      RegisterAchievement("ACHIEVEMENT_GORGON");
    }

    if (!unlockedGoat)
    {
      foreach (BuildingBase kingdomBuilding in KingdomManager.kingdom.Buildings)
      {
        if (kingdomBuilding.GetType() == typeof(GoatGlade_lvl1))
        {
          unlockedGoat = true;
          RegisterAchievement("ACHIEVEMENT_GOATPERSON");
        }
      }      
    }
  }

  /// <summary>
  /// Calls every quest- and building-based check.
  /// </summary>
  public virtual void ProcessGameEvent(SetStateEvent _event)
  {
    CheckBuildingCompletion();
    CheckChallengeCompletion();
    CheckClassUnlocks();
  }

  /// <summary>
  /// A waste count below 50 qualifies in a standard dungeon: 49 registers, 50 does not.
  /// </summary>
  public virtual void ProcessGameEvent(RecordTileWasteEvent _event)
  {
    if (IsStandardDungeon() && _event.wasteNum < 50)
    {
      //Ice, Ice Baby complete
      RegisterAchievement("ACHIEVEMENT_TILEWASTE");
    }
  }

  /// <summary>
  /// Repeated cure types are ignored, so only the fifth distinct type triggers.
  /// </summary>
  public virtual void ProcessGameEvent(PlayerPoisonCureEvent _event)
  {
    if (!cureMethods.Contains(_event.cureType))
    {
      cureMethods.Add(_event.cureType);
      if (cureMethods.Count == 5)
      {
        //Toxicologist complete
        RegisterAchievement("ACHIEVEMENT_POISONCURE");
      }
    }
  }

  /// <summary>
  /// Adds the event's damage to the BlockedRegen Steam stat, then reads the total back. For
  /// example, 980 stored plus 30 gives 1010, which is at least 1000 and registers.
  /// </summary>
  public virtual void ProcessGameEvent(RecordEnemyRegenLossEvent _event)
  {
    //Have to do this to make achievements work in the editor
    if (Steamworks.SteamInterface == null)
    {
      return;
    }
    IncreaseAchievementStat("BlockedRegen", _event.damage);
    int statvalue = 0;
    if (Steamworks.SteamInterface.Stats.GetStat("BlockedRegen", out statvalue))
    {
      if (statvalue >= 1000)
      {
        //Unbreakable complete
        RegisterAchievement("ACHIEVEMENT_BLOCKREGEN");
      }
    }
    else
    {
      UnityEngine.Debug.Log("Error finding achievement-related int value");
    }
  }

  /// <summary>
  /// Registration is gated only on the dungeon kind; the event itself signals the condition.
  /// </summary>
  public virtual void ProcessGameEvent(RecordAchieveHealthEvent _event)
  {
    if (IsStandardDungeon())
    {
      //True Restoration complete
      RegisterAchievement("ACHIEVEMENT_HEALTH");
    }
  }

  /// <summary>
  /// Unlike the health and mana handlers, this one also remembers that it already fired.
  /// </summary>
  public virtual void ProcessGameEvent(RecordAchieveDamageEvent _event)
  {
    if (IsStandardDungeon() && !achievedDamage)
    {
      achievedDamage = true;
      //Rapid Assault complete
      RegisterAchievement("ACHIEVEMENT_DAMAGE");
    }
  }

  /// <summary>
  /// Same gating as the health achievement.
  /// </summary>
  public virtual void ProcessGameEvent(RecordAchieveManaEvent _event)
  {
    if (IsStandardDungeon())
    {
      //The Limiter Broken complete
      RegisterAchievement("ACHIEVEMENT_MANA");
    }
  }

  /// <summary>
  /// Types are compared by runtime type. Two boons from the same god add one entry, while boons
  /// from four different gods register both achievements along the way.
  /// </summary>
  public virtual void ProcessGameEvent(RecordGodBoonEvent _event)
  {
    if (!usedGods.Contains(_event.god.GetType()))
    {
      usedGods.Add(_event.god.GetType());
      if (usedGods.Count == 2)
      {
        //Politically Correct complete
        RegisterAchievement("ACHIEVEMENT_TWOGODS");
      }
      if (usedGods.Count == 4)
      {
        //God Botherer complete
        RegisterAchievement("ACHIEVEMENT_FOURGODS");
      }
    }
  }

  /// <summary>
  /// Only walls removed with glyphKnock set in standard dungeons count.
  /// </summary>
  public virtual void ProcessGameEvent(WallRemoveEvent _event)
  {
    if (IsStandardDungeon() && _event.glyphKnock)
    {
      knockWallCount++;
      if (knockWallCount == 10)
      {
        //Rapid Deconstruction complete
        RegisterAchievement("ACHIEVEMENT_KNOCKBACK");
      }
    }
  }

  /// <summary>
  /// All three effects must be active on the player at the moment of the test event.
  /// </summary>
  public virtual void ProcessGameEvent(TestRoboCopEvent _event)
  {
    EffectManager man = GameManager.player.Effects;

    if (!roboCop && man.CheckEffect(typeof(MightEffect)) && man.CheckEffect(typeof(DeathProtectionEffect)) && man.CheckEffect(typeof(StoneSkinEffect)))
    {
      roboCop = true;
      //Roo-Bow-Tay complete
      RegisterAchievement("ACHIEVEMENT_ROBOCOP");
    }
  }

  public virtual void ProcessGameEvent(PlayerConvertBonusEvent _event)
  {
    convertCount++;
    // The equality test makes the sixth conversion register, and later ones do nothing.
    if (convertCount == 6)
    {
      //The Starting Crunch complete
      RegisterAchievement("ACHIEVEMENT_CONVERSIONS");
    }
  }

  /// <summary>
  /// Remembers the petrified enemy's level for the next ExperienceEvent. Enemies that give no
  /// experience store -1 instead.
  /// </summary>
  public virtual void ProcessGameEvent(EnemyPetrifyEvent _event)
  {
    if (!_event.enemy.Effects.CheckEffect(typeof(NoExperienceEffect)))
    {
      //Record level
      petrifyExp = _event.enemy.Level;
    }
    else
    {
      petrifyExp = -1;
    }
  }

  /// <summary>
  /// For example, petrifyExp 3 with experience 7 registers, because 7 &gt; 6, while experience 6
  /// does not. The value is reset after any enemy-related experience award, so it only applies to
  /// the next one. The check petrifyExp &gt; 0 excludes the unset value -1 and level 0.
  /// </summary>
  public virtual void ProcessGameEvent(ExperienceEvent _event)
  {
    if (_event.enemy != null)
    {
      //I'm a Goose complete
      if (petrifyExp > 0 && _event.experience > (petrifyExp * 2) && IsStandardDungeon())
      {
        RegisterAchievement("ACHIEVEMENT_PETRIFY");
      }

      petrifyExp = -1;
    }
  }

  /// <summary>
  /// Runs several independent checks on each death, so one kill can register several achievements.
  /// </summary>
  public virtual void ProcessGameEvent(EnemyDeathEvent _event)
  {
    if (_event.enemy.Effects.CheckEffect(typeof(SlowedEffect)) && !_event.enemy.Effects.CheckEffect(typeof(NoExperienceEffect)) && IsStandardDungeon())
    {
      slowCount++;
      if (slowCount == 5)
      {
        //Popcorn Popper complete
        RegisterAchievement("ACHIEVEMENT_POPCORN");
      }
    }

    if (_event.enemy.Effects.CheckEffect(typeof(NoExperienceEffect)))
    {
      //Reset petrify
      petrifyExp = -1;
    }

    // Only bosses that survived a level-up after being damaged, and were not back at full health
    // at a reveal, are in this list.
    if (bossCannonListConfirm.Contains(_event.enemy) && IsStandardDungeon())
    {
      //Yes, I'm that Strong complete
      RegisterAchievement("ACHIEVEMENT_LEVELCANNON");
    }

    if (burnedEnemy != null && burnedEnemy == _event.enemy && IsStandardDungeon())
    {
      //Self-Immolator complete
      RegisterAchievement("ACHIEVEMENT_BURNKILL");
    }

    // The tiers are nested, and the enemy level must be 10 or less. For example, with player level
    // 2 and enemy level 7, the kill registers ONE, THREE and FIVE; SEVEN would need level 9.
    if (!_event.enemy.Effects.CheckEffect(typeof(NoExperienceEffect)) && _event.enemy.Level >= GameManager.player.Level + 1 && _event.enemy.Level <= 10 && IsStandardDungeon())
    {
      RegisterAchievement("ACHIEVEMENT_KILLSTRONGER_ONE");
      if (_event.enemy.Level >= GameManager.player.Level + 3)
      {
        RegisterAchievement("ACHIEVEMENT_KILLSTRONGER_THREE");
        if (_event.enemy.Level >= GameManager.player.Level + 5)
        {
          RegisterAchievement("ACHIEVEMENT_KILLSTRONGER_FIVE");
          if (_event.enemy.Level >= GameManager.player.Level + 7)
          {
            RegisterAchievement("ACHIEVEMENT_KILLSTRONGER_SEVEN");
            if (_event.enemy.Level >= GameManager.player.Level + 9)
            {
              RegisterAchievement("ACHIEVEMENT_KILLSTRONGER_NINE");
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Disqualified enemies are collected first and removed afterwards, because removing from a List
  /// during its own foreach throws InvalidOperationException.
  /// </summary>
  void DisqualifyCannons()
  {
    //Remove candidates that are at full health
    List<EnemyBase> newDisqual = new List<EnemyBase>();
    foreach (EnemyBase cannon in bossCannonList)
    {
      if (cannon.Health >= cannon.HealthMax)
      {
        newDisqual.Add(cannon);
      }
    }
    foreach (EnemyBase cannon in newDisqual)
    {
      bossCannonList.Remove(cannon);
    }

    newDisqual = new List<EnemyBase>();
    foreach (EnemyBase cannon in bossCannonListConfirm)
    {
      if (cannon.Health >= cannon.HealthMax)
      {
        newDisqual.Add(cannon);
      }
    }
    foreach (EnemyBase cannon in newDisqual)
    {
      bossCannonListConfirm.Remove(cannon);
    }
  }

  void CheckForCannon(EnemyBase _enemy)
  {
    // Only level-10 bosses are tracked, each at most once.
    if (_enemy.Level == 10 && _enemy.IsBoss && !bossCannonList.Contains(_enemy))
    {
      bossCannonList.Add(_enemy);
    }
  }

  /// <summary>
  /// Records resist effects the first time an enemy is damaged, then checks whether the current hit
  /// beats the record. A recorded resist that is gone, or a physical resist percentage no higher
  /// than the player's pierce, registers ACHIEVEMENT_RESISTANCEBREAK. Recording happens before the
  /// test, so an enemy with 20% physical resist hit by a player with 25% pierce qualifies on the
  /// first hit.
  /// </summary>
  void CheckForIrresistible(EnemyBase _enemy)
  {
    if (_enemy.GetType() == typeof(ChangelingBoss))
    {
      //Super rare, but might fire a false positive because there's no complex enemy logic for pierce
      return;
    }

    if (InfoCarrier.GetInfoCarrier().IsPuzzleDungeon)
    {
      //Puzzle dungeons dampen resistibility so don't record it
      return;
    }

    if (_enemy.Effects.CheckEffect(typeof(PhysicalResistEffect)) && !phyResists.Contains(_enemy))
    {
      phyResists.Add(_enemy);
    }

    if (_enemy.Effects.CheckEffect(typeof(MagicResistEffect)) && !magResists.Contains(_enemy))
    {
      magResists.Add(_enemy);
    }

    // Without PhysicalPierceEffect the pierce is 0, so only a resistance of 0% or less passes that
    // test.
    int pierce = 0;
    if (GameManager.player.Effects.CheckEffect(typeof(PhysicalPierceEffect)))
    {
      pierce = ((PhysicalPierceEffect)GameManager.player.Effects.GetEffectInstance(typeof(PhysicalPierceEffect))).piercePercent;
    }

    bool disqualification = false;
    if (magResists.Contains(_enemy) && !_enemy.Effects.CheckEffect(typeof(MagicResistEffect)))
    {
      disqualification = true;
    }

    if (phyResists.Contains(_enemy) && !_enemy.Effects.CheckEffect(typeof(PhysicalResistEffect)))
    {
      disqualification = true;
    }

    if (phyResists.Contains(_enemy) && _enemy.Effects.CheckEffect(typeof(PhysicalResistEffect)) && ((PhysicalResistEffect)_enemy.Effects.GetEffectInstance(typeof(PhysicalResistEffect))).resistancePercentage <= pierce)
    {
      disqualification = true;
    }

    if (disqualification)
    {
      //Defender of the People complete
      RegisterAchievement("ACHIEVEMENT_RESISTANCEBREAK");
    }
  }

  /// <summary>
  /// Reveals are when healed cannon candidates lose their place.
  /// </summary>
  public virtual void ProcessGameEvent(RevealEvent _event)
  {
    DisqualifyCannons();
  }

  /// <summary>
  /// Any melee hit ends a pending shop conversion and removes the burn mark from that enemy.
  /// </summary>
  public virtual void ProcessGameEvent(PlayerDealMeleeDamageEvent _event)
  {
    convertingShop = null;

    //I'm on Fire... dot marker disqualification
    if (burnedEnemy != null && burnedEnemy == _event.enemy)
    {
      burnedEnemy = null;
    }
    CheckForCannon(_event.enemy);
    CheckForIrresistible(_event.enemy);
  }

  /// <summary>
  /// The first spell hit on a newly marked enemy only consumes ignoreForBurn. For example, marker,
  /// then spell keeps the mark; marker, spell, spell clears it.
  /// </summary>
  public virtual void ProcessGameEvent(PlayerDealSpellDamageEvent _event)
  {
    convertingShop = null;

    //I'm on Fire... dot marker disqualification
    if (burnedEnemy != null && burnedEnemy == _event.enemy)
    {
      if (ignoreForBurn)
      {
        ignoreForBurn = false;
      }
      else
      {
        burnedEnemy = null;
      }
    }
    CheckForCannon(_event.enemy);
    CheckForIrresistible(_event.enemy);
  }

  /// <summary>
  /// Knockback clears the burn mark just as melee does.
  /// </summary>
  public virtual void ProcessGameEvent(EnemyKnockBackEvent _event)
  {
    convertingShop = null;

    //I'm on Fire... knockback disqualification
    if (burnedEnemy != null && burnedEnemy == _event.enemy)
    {
      burnedEnemy = null;
    }
    CheckForCannon(_event.enemy);
    CheckForIrresistible(_event.enemy);
  }

  /// <summary>
  /// A new marker replaces any earlier marked enemy and re-arms the one-spell allowance.
  /// </summary>
  public virtual void ProcessGameEvent(BurnSetMarkerEvent _event)
  {
    burnedEnemy = _event.enemy;
    ignoreForBurn = true;
  }

  /// <summary>
  /// Promotes every damaged level-10 boss. One hit before a level-up and a kill after it therefore
  /// qualifies, unless a RevealEvent finds the boss back at full health first.
  /// </summary>
  public virtual void ProcessGameEvent(LevelUpEvent _event)
  {
    foreach (EnemyBase cannon in bossCannonList)
    {
      if (!bossCannonListConfirm.Contains(cannon))
      {
        bossCannonListConfirm.Add(cannon);
      }
    } 
  }
}
