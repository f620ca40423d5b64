/*
 * Drives the daily challenge run. It answers game events for checking, preparing, starting, ending
 * and tracking a once-a-day seeded run, and it talks to an HTTP leaderboard through Unity
 * coroutines. A check event asks the server for the day's seed and whether this player may play.
 * On success, a DailyRunEvent seeds Recipe, picks the dungeon, race, class and twelve preparation
 * choices, and shows the preparation panel. Starting registers the run with the server;
 * GoPlayDailyEvent then loads the fixed daily pools into InfoCarrier and switches to the gameplay
 * scene, and ending uploads the result from the score screen. InfoCarrier is the shared state
 * between these steps, and the date field carries the server date from the check to the start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Handles the event types registered in the constructor, each through a ProcessGameEvent overload
/// below. Network requests run as coroutines started on the CoroutineUtils singleton.
/// </summary>
public class DailyRunHandler : GameEventHandler {
	/// <summary>
	/// Pool for the day's dungeon. DailyRunEvent picks one entry with Recipe.Choose under
	/// RandomType.DailyDungeonChoice, so reordering or adding entries changes which dungeon a given
	/// seed yields.
	/// </summary>
	public static readonly Type[] dailyDungeonsTypes = new Type[] {
		typeof(BerserkerDungeon_Building),
		typeof(BridgeTrollDungeon_Building),
		typeof(CultDungeon_Building),
		typeof(DesertDragonDungeon_Building),
		typeof(DoubleBossDungeon_Building),
		typeof(GnomeDungeon_Building),
		typeof(HalflingDungeon_Building),
		typeof(IckSwampDungeon_Building),
		typeof(MinotaurDungeon_Building),
		typeof(PriestGatewayDungeon_Building),
		typeof(RankedDungeon_Building),
		typeof(RevenantDungeon_Building),
		typeof(RockGardenDungeon_Building),
		typeof(ShiftingDungeon_Building),
		typeof(SlimePitDungeon_Building),
		typeof(SpawnCaveDungeon_Building),
		typeof(SteelHallDungeon_Building),
		typeof(ThiefGatewayDungeon_Building),
		typeof(WarriorGatewayDungeon_Building),
		typeof(WizardGatewayDungeon_Building)
	};

	/// <summary>
	/// This pool and the boss, god, potion, shop and quest pools below are copied into new lists on
	/// InfoCarrier by GoPlayDailyEvent, so changes to InfoCarrier's lists leave these arrays
	/// untouched.
	/// </summary>
	public static readonly Type[] dailyExtraEnemyType = new Type[] {
		typeof( MeatMan ),
		typeof( Zombie ),
		typeof( Goblin ),
		typeof( Warlock ),
		typeof( Wraith ),
		typeof( GooBlob ),
		typeof( Serpent ),
		typeof( DragonSpawn ),
		typeof( Gorgon ),
		typeof( Bandit ),
		typeof( Goat ),
		typeof( Golem )
	};
	public static readonly Type[] dailyExtraBossTypes = new Type[] {
		typeof( ZombieBoss ),
		typeof( GoblinBoss ),
		typeof( WarlockBoss ),
		typeof( WraithBoss ),
		typeof( GooBlobBoss ),
		typeof( MeatManBoss ),
		typeof( SerpentBoss ),
		typeof( DragonSpawnBoss ),
		typeof( GorgonBoss ),
		typeof( BanditBoss ),
		typeof( GoatBoss ),
		typeof( GolemBoss )
	};
	public static readonly Type[] dailyGodTypes = new Type[] {
		typeof( GodBinlor ),
		typeof( GodDracul ),
		typeof( GodEarthmother ),
		typeof( GodGlowingGuardian ),
		typeof( GodMysteraAnnur ),
		typeof( GodPactmaker ),
		typeof( GodTaurog ),
		typeof( GodTikkiTooki ),
		typeof( GodJehoraJeheyu )
	};
	public static readonly Type[] dailyExtraGlyphTypes = new Type[] {
		typeof( DeathProtectionGlyph ),
		typeof( HealGlyph ),
		typeof( PoisonGlyph ),
		typeof( BloodPowerGlyph )
	};
	public static readonly Type[] dailyPotionItemTypes = new Type[] {
		typeof( HealthPotionItem ),
		typeof( ManaPotionItem ),
		typeof( AntidotePotionItem ),
		typeof(ManaFortitudePotionItem),
		typeof(ReflexPotionItem),
		typeof(StrengthPotionItem),
		typeof(CrushingPotionItem),
		typeof(DodgePotionItem),
		typeof(DamageToManaPotionItem)
	};
	public static readonly Type[] dailyShopItemTypes = new Type[] {
		typeof( HealthPendantItem ),
		typeof( ManaPendantItem ),
		typeof( BloodySigilItem ),
		typeof( FineSwordItem ),
		typeof( TrollHeartItem ),
		typeof( BadgeOfHonourItem ),
		typeof( TowerShieldItem ),
		typeof( SpoonItem ),
		typeof( FireHeartItem ),
		typeof( HeroHelmetItem ),
		typeof( BattleMageItem ),
		typeof( VenomSwordItem ),
		typeof( WhurrSwordItem ),
		typeof( VampireSwordItem ),
		typeof( PlatemailItem ),
		typeof( CorrosiveGloveItem ),
		typeof( AgnosticItem ),
		typeof( StoneSigilItem ),
		typeof( MidasGloveItem ),
		typeof( BlueBeadItem ),
		typeof( BalancedSwordItem ),
		typeof( TriSwordItem ),
		typeof( MagePlateItem ),
		typeof( SoulOrbItem ),
		typeof( ViperWardItem ),
		typeof( DragonSoulItem ),
		typeof(RockHeartItem),
		typeof(PierceWandItem),
		typeof(CrystalBallItem),
		typeof(WitchPendantItem),
		typeof(DwarvenGauntletsItem),
		typeof(ElvenBootsItem),
		typeof(KegOHealthItem),
		typeof(KegOManaItem),
		typeof(AlchemistsScrollItem),
		typeof(WickedGuitarItem),
		typeof(YendorAmuletItem),
		typeof(ZotOrbItem)
	};

	/// <summary>
	/// Every entry here also appears in dailyShopItemTypes.
	/// </summary>
	public static readonly Type[] dailyQuestItemPool = new Type[] {
		typeof( FireHeartItem ),
		typeof( HeroHelmetItem ),
		typeof( BattleMageItem ),
		typeof( VenomSwordItem ),
		typeof( WhurrSwordItem ),
		typeof( VampireSwordItem ),
		typeof( PlatemailItem ),
		typeof( CorrosiveGloveItem ),
		typeof( AgnosticItem ),
		typeof( StoneSigilItem ),
		typeof( MidasGloveItem ),
		typeof( BlueBeadItem ),
		typeof( BalancedSwordItem ),
		typeof( TriSwordItem ),
		typeof( MagePlateItem ),
		typeof( SoulOrbItem ),
		typeof( ViperWardItem ),
		typeof( DragonSoulItem ),
		typeof(RockHeartItem),
		typeof(PierceWandItem),
		typeof(CrystalBallItem),
		typeof(WitchPendantItem)
	};
	/// <summary>
	/// Added, together with subdungeonItemTypes, only to the shop pool that ChooseDailyPrepTypes
	/// draws from for LockerSlot picks. GoPlayDailyEvent does not copy them into
	/// InfoCarrier.ShopItemTypes.
	/// </summary>
	public static Type[] vicousItemTypes = new Type[] {
		typeof(DragonShieldItem),
		typeof(NagaCauldronItem),
		typeof(NamtarWardItem),
		typeof(MageFistItem)
	};
	public static Type[] subdungeonItemTypes = new Type[] {
		typeof(CorrosiveStickItem),
		typeof(DragonHeartItem)
	};

	/// <summary>
	/// Holds 41 entries: 32 distinct preparation types plus nine LockerSlot entries. Each
	/// LockerSlot drawn is swapped for a random shop item. Repeating it nine times raises the
	/// chance of an item on each draw and allows up to nine of the twelve picks to be items.
	/// </summary>
	public static readonly Type[] dailyPreparationTypes = new Type[] {
		typeof( BlackSmith_Sword ),
		typeof( BlackSmith_Shield ),
		typeof( BlackSmith_ReallyBigSword ),
		typeof( BlackSmith_Badge ),
		typeof( BlackSmith_BearMace ),
		typeof( BlackSmith_Whistle ),
		typeof( Church_ChooseGod_Binlor ),
		typeof( Church_ChooseGod_Dracul ),
		typeof( Church_ChooseGod_Earthmother ),
		typeof( Church_ChooseGod_GlowingGuardian ),
		typeof( Church_ChooseGod_Jehora ),
		typeof( Church_ChooseGod_Taurog ),
		typeof( Church_ChooseGod_TikkiTooki ),
		typeof( Church_ChooseGod_Mystera ),
		typeof( Church_Conjunction ),
		typeof( Alchemist_CompressionSeal ),
		typeof( Alchemist_TransmutationSeal ),
		typeof( Alchemist_TranslocationSeal ),
		typeof( Bazaar_SummonShop ),
		typeof( Bazaar_Apothecary ),
		typeof(Bazaar_QuestItems),
		typeof(Bazaar_Tier3Items),
		typeof( ThiefDen_Market ),
		typeof( ThiefDen_BossBet ),
		typeof( ThiefDen_Smugglers ),
		typeof( ThiefDen_Bear),
		typeof( GlyphMagnet_Fireball ),
		typeof( GlyphMagnet_Defend ),
		typeof( GlyphMagnet_Extra ),
		typeof( PickupSwap_HealthForAttack ),
		typeof( PickupSwap_AttackForMana ),
		typeof(PickupSwap_ManaForHealth ),
		typeof(LockerSlot),
		typeof(LockerSlot),
		typeof(LockerSlot),
		typeof(LockerSlot),
		typeof(LockerSlot),
		typeof(LockerSlot),
		typeof(LockerSlot),
		typeof(LockerSlot),
		typeof(LockerSlot)

	};

	/// <summary>
	/// GoPlayDailyEvent writes these two values to InfoCarrier.ShopCount and
	/// InfoCarrier.GoldAllowance.
	/// </summary>
	public const int dailyShopNumber = 8;
	public const int dailyGoldAllowance = 30;
	public const int dailyBonusGoldReward = 750;
	/// <summary>
	/// ChooseDailyPrepTypes makes dailyPrepPools × dailyPrepPoolSize = 4 × 3 = 12 draws and returns
	/// them as one flat list in draw order.
	/// </summary>
	public const int dailyPrepPools = 4;
	public const int dailyPrepPoolSize = 3;
	/// <summary>
	/// Length of the bonus gold cycle. WWWCheckDailyRun awards the bonus when the server's attempt
	/// streak is 4, 9, 14 and so on, and WWWCheckDailyStats counts down to the next one.
	/// </summary>
	public const int attemptsRequiredForGold = 5;

	/// <summary>
	/// Resolved on every access: the kingdom's interface panel while a kingdom exists, otherwise
	/// the startup screen's panel. This lets the same handler code serve both entry points.
	/// </summary>
	public  DailyPreparationPanel PrepPanel {
		get {
			if (KingdomManager.KingdomExists)
				return KingdomManager.interfaceManager.DailyPreparationPanel;
			
			return StartupManager.dailyPreparationPanel;
		}
	}

	/// <summary>
	/// Server's current date from the last successful CanPlay reply in WWWCheckDailyRun.
	/// GoPlayDailyEvent copies it to InfoCarrier.DailyDate, so it only holds a server value after a
	/// check has succeeded.
	/// </summary>
	private DateTime date;
	/// <summary>
	/// Sent as the platform_id field in every request form.
	/// </summary>
	private int platform_id;

	/// <summary>
	/// Handle of the running WWWCheckDailyRun coroutine, kept so that a switch to the kingdom scene
	/// can stop it. It is not cleared after the coroutine finishes or is stopped.
	/// </summary>
	private Coroutine checkDailyRoutine;
	
	/// <summary>
	/// Priority 1 is passed to the base handler. Each type added to typeList has a matching
	/// ProcessGameEvent overload in this class.
	/// </summary>
	public DailyRunHandler():base(1/* priority */) {
		typeList.Add(typeof (StartDailyEvent));
		typeList.Add(typeof(EndDailyEvent));
		
		typeList.Add(typeof(GoPlayDailyEvent));
		typeList.Add(typeof(DailyRunEvent));
		typeList.Add(typeof(ClickDailyPrepEvent));
		typeList.Add(typeof(CancelDailyPrepEvent));
		typeList.Add(typeof(CheckDailyRunEvent));
		typeList.Add(typeof(SetDailyRunStatusEvent));

		typeList.Add(typeof(SetLeaderboardNameEvent));
		typeList.Add(typeof(CheckDailyStatsEvent));

		typeList.Add(typeof(SetStateEvent));
		typeList.Add(typeof(SwitchSceneEvent));
		typeList.Add(typeof(PrepTooltipShowWindowDailyEvent));
	}

	/// <summary>
	/// Builds the flat prep list for a seed. Each draw picks an index into availablePrepItems and
	/// then removes that entry, so a real preparation appears at most once. A LockerSlot entry is
	/// instead replaced by a random item from the shop pool, and that item is removed too, so items
	/// never repeat. Example: if a draw lands on a LockerSlot and the shop draw picks index 0,
	/// HealthPendantItem is added and both lists shrink by one.
	/// </summary>
	public static List<Type> ChooseDailyPrepTypes( int _seed )
	{
		// Reseeds before drawing, so the list follows from the given seed. DailyRunEvent has
		// already drawn the dungeon, race and class from the same seed before calling here.
		Recipe.SetSeed(_seed);
		Recipe.Set( Recipes.ALL_PLACEMENTS_SEEDED, Recipes.SEEDED_DAILY_CHOICES );

		List<Type> availablePrepItems = new List<Type>( dailyPreparationTypes );
		List<Type> dailyPrepItems = new List<Type>(  );

		// Shop pool of 38 shop types plus the 4 vicous and 2 subdungeon types, 44 in all. At most
		// nine LockerSlot draws can take from it, so it never runs out.
		List<Type> shopItems = new List<Type>( dailyShopItemTypes );
		shopItems.AddRange(vicousItemTypes);
		shopItems.AddRange(subdungeonItemTypes);


		for( int poolLoop = 0; poolLoop < dailyPrepPools; poolLoop++ )
		{
			for( int prepLoop = 0; prepLoop < dailyPrepPoolSize; prepLoop++ )
			{
				// go with a new prep
				int randomPrepIndex = Recipe.Range(0, availablePrepItems.Count, RandomType.DailyPrepChoice);

				// Rerolls while the drawn type is already in the result.
				while( dailyPrepItems.Contains( availablePrepItems[ randomPrepIndex ] ) )
					randomPrepIndex = Recipe.Range(0, availablePrepItems.Count,RandomType.DailyPrepChoice);

				if(availablePrepItems[ randomPrepIndex ] == typeof(LockerSlot)){	
					int randomShopIndex = Recipe.Range(0, shopItems.Count, RandomType.DailyPrepChoice);
					dailyPrepItems.Add(shopItems[randomShopIndex]);
					shopItems.RemoveAt(randomShopIndex);		
				}
				else{
					dailyPrepItems.Add(availablePrepItems[randomPrepIndex]);
				}
					

				// Removing the drawn entry, LockerSlot included, shrinks the range of the next
				// draw. With 41 entries and 12 draws, the pool never runs empty.
				availablePrepItems.RemoveAt(randomPrepIndex);
			}
		}

		return dailyPrepItems;
	}

	/// <summary>
	/// Stops a pending daily check when switching to the kingdom scene, so the stopped coroutine
	/// posts no further status events.
	/// </summary>
	public virtual void ProcessGameEvent( SwitchSceneEvent _event )
	{
		if( _event.sceneName == "KingdomScene" )
		{
			if( checkDailyRoutine != null )
			{
				AutoSingletonBehaviour<CoroutineUtils>.instance.StopCoroutine(checkDailyRoutine);
			}
		}
	}

	/// <summary>
	/// Shows the daily gold toast once at task completion. Clearing the flag afterwards keeps the
	/// toast from repeating on later TaskCompletion states.
	/// </summary>
	public virtual void ProcessGameEvent( SetStateEvent _event )
	{
		if(_event.newState == KingdomState.TaskCompletion)
		{
			if( InfoCarrier.GetInfoCarrier().ShowDailyGoldBonusToast )
			{
				EventManager.AddEvent(
					new UIToastAddEvent(
						ToastTextPanel.CreateNew(
							TextManager.Text("Toast_DailyGoldHeader"),
							new List<ToastInfoPanelBase>()
                        {
						ToastInfoTextPanel.CreateNew( TextManager.Text( "Toast_DailyGoldContent" ) )
						}
						)
					)
					);

				InfoCarrier.GetInfoCarrier().ShowDailyGoldBonusToast = false;
			}
		}
	}

	/// <summary>
	/// Sets up the preparation screen for a seed. The seed is stored on InfoCarrier so
	/// EndDailyEvent can report it later. Recipe is then seeded, and the dungeon, race and class
	/// are drawn in that order; changing the order or the RandomType of these draws changes what a
	/// seed produces.
	/// </summary>
	public virtual void ProcessGameEvent(DailyRunEvent _event )
	{

		InfoCarrier.GetInfoCarrier().DailyDungeon = true;                                    
		InfoCarrier.GetInfoCarrier().DailySeed = _event.seed;

		Recipe.SetSeed(_event.seed);                                   
		Recipe.Set( Recipes.ALL_PLACEMENTS_SEEDED, Recipes.SEEDED_DAILY_CHOICES );


		Type dungeonType = Recipe.Choose(dailyDungeonsTypes, RandomType.DailyDungeonChoice );                         
		Type raceType = Recipe.Choose(KingdomObject.GetFullPlayerRaceList(), RandomType.DailyRaceChoice);
		Type classType = Recipe.Choose(KingdomObject.GetFullClassList(), RandomType.DailyClassChoice);
		
		// When one of these five classes is drawn, the race draw is replaced by the class's
		// matching race. The race draw has still been made, so later draws are unaffected by the
		// override.
		if( classType == typeof( ClassVampire ) )
		{
			raceType = typeof( RaceVampire );
		}

        if( classType == typeof( ClassGorgon ) )
        {
            raceType = typeof( RaceGorgon );
        }

        if( classType == typeof( ClassGoatMan ) )
        {
            raceType = typeof( RaceGoatMan );
        }

        if( classType == typeof( ClassHalfDragon ) )
        {
            raceType = typeof( RaceHalfDragon );
        }

        if( classType == typeof( ClassRatMonarch ) )
        {
            raceType = typeof( RaceRatMonarch );
        }

		DungeonBuildingBase dungeon = (DungeonBuildingBase)InstanceBuilder.Build(dungeonType);
		// the false is for isTransformed
		PlayerRace race = (PlayerRace)InstanceBuilder.Build(raceType, new object[] { false } );
		PlayerClass playerClass = (PlayerClass)InstanceBuilder.Build(classType);
		
		// ChooseDailyPrepTypes sets the same seed again before it draws.
		PrepPanel.SetPreparationChoices(ChooseDailyPrepTypes(_event.seed));
		PrepPanel.SetRace(race);
		PrepPanel.SetClass(playerClass);
		PrepPanel.SetDungeon(dungeon);
		PrepPanel.Show();

		InfoCarrier.GetInfoCarrier().ClassChoice = classType;
		InfoCarrier.GetInfoCarrier().ClassName = playerClass.Name;
		InfoCarrier.GetInfoCarrier().RaceChoice = raceType;
		InfoCarrier.GetInfoCarrier().RaceName = race.Name;
		// Stores the type of the building's inner Dungeon object, not the building type drawn
		// above.
		InfoCarrier.GetInfoCarrier().Dungeon = dungeon.Dungeon.GetType();
		InfoCarrier.GetInfoCarrier().DungeonName = dungeon.Name;

		// Both a kingdom state and a startup screen state are queued, since a daily can be opened
		// from either place.
		EventManager.AddEvent(new SetStateEvent(KingdomState.DailyPreparation));
		EventManager.AddEvent(new SetStartupStateEvent(StartupScreenStates.daily_prep));
	}

	/// <summary>
	/// Queued once the server accepts StartRun in WWWStartDailyRun. Shows a loading panel, fills
	/// InfoCarrier with the daily pools and settings, and then queues the scene switch.
	/// </summary>
	public virtual void ProcessGameEvent( GoPlayDailyEvent _event )
	{
		LoadingPanel.CreateNew();

		InfoCarrier.GetInfoCarrier().ShopCount = dailyShopNumber;
		InfoCarrier.GetInfoCarrier().GoldAllowance = dailyGoldAllowance;
		// Takes the player's picks from the panel that DailyRunEvent filled and showed.
		InfoCarrier.GetInfoCarrier().Preparations = PrepPanel.GetPreparations();
		InfoCarrier.GetInfoCarrier().EnemyTypes = new List<Type>( dailyExtraEnemyType );
		InfoCarrier.GetInfoCarrier().BossTypes = new List<Type>( dailyExtraBossTypes );
		InfoCarrier.GetInfoCarrier().GodTypes = new List<Type>( dailyGodTypes );
		InfoCarrier.GetInfoCarrier().PotionItemTypes = new List<Type>( dailyPotionItemTypes );
		InfoCarrier.GetInfoCarrier().ShopItemTypes = new List<Type>( dailyShopItemTypes );
		InfoCarrier.GetInfoCarrier().QuestItemPool = new List<Type>( dailyQuestItemPool );
		InfoCarrier.GetInfoCarrier().SecretsEnabled = true;
		
		// Trophy values, codex entries and encouragement values are created only when missing, so
		// data already on InfoCarrier is kept. Quest data below is replaced on every run.
		if( InfoCarrier.GetInfoCarrier().MonsterTrophyValues == null )
		{
			InfoCarrier.GetInfoCarrier().MonsterTrophyValues = new Dictionary<Type, int>();
		}

		InfoCarrier.GetInfoCarrier().IsValueDungeon = true;
		InfoCarrier.GetInfoCarrier().IsPuzzleDungeon = false;

        // CodexEntriesNew is created only together with CodexEntries, and only when CodexEntries
        // is null.
        if( InfoCarrier.GetInfoCarrier().CodexEntries == null )
        {
            InfoCarrier.GetInfoCarrier().CodexEntries = new HashSet<string>();
            InfoCarrier.GetInfoCarrier().CodexEntriesNew = new HashSet<string>();
        }

		// Every daily starts with all ten listed accolades available and all of them counted as
		// victory accolades.
		InfoCarrier.GetInfoCarrier().AvailableAccolades = AccoladesEnum.no_damage | AccoladesEnum.poor | AccoladesEnum.mid | AccoladesEnum.speedy | AccoladesEnum.flawless | AccoladesEnum.spoony | AccoladesEnum.pious | AccoladesEnum.no_hit | AccoladesEnum.secretive | AccoladesEnum.optimal;
		InfoCarrier.GetInfoCarrier().VictoryAccolades = InfoCarrier.GetInfoCarrier().AvailableAccolades;

		if( InfoCarrier.GetInfoCarrier().EncouragementValues == null )
		{
			InfoCarrier.GetInfoCarrier().EncouragementValues = new Dictionary<string, int>();
		}

		InfoCarrier.GetInfoCarrier().QuestData = new List<QuestBase>();

		// date is the server date saved by WWWCheckDailyRun.
		InfoCarrier.GetInfoCarrier().DailyDate = date;
		// Added at the end of the queue, so any events already queued run before the scene switch.
		EventManager.AddEventAtEndOfQueue(new SwitchSceneEvent("GameplayScene"));
	}

	/// <summary>
	/// Backs out of preparation. With a kingdom it returns to building state and clears setup;
	/// otherwise the startup screen goes back to entry and the panel is hidden. Selected preps are
	/// reset in both cases.
	/// </summary>
	public virtual void ProcessGameEvent(CancelDailyPrepEvent _event )
	{
		if( KingdomManager.KingdomExists )
		{
			EventManager.AddEvent(new SetStateEvent(KingdomState.Building));
			EventManager.AddEvent(new ClearSetupEvent());
		}
        else
		{
            StartupManager.SetState(StartupScreenStates.entry);
			PrepPanel.Hide();
		}
		PrepPanel.ResetSelectedPreps();
	}

	/// <summary>
	/// Toggles selection in a prep pool, and only during a daily. Clicking when nothing is
	/// selected, or clicking a different index, selects that slot. Clicking the selected index
	/// again clears it to null and -1. Example: with index 2 selected, clicking 2 clears it, while
	/// clicking 0 selects 0.
	/// </summary>
	public virtual void ProcessGameEvent(ClickDailyPrepEvent _event )
	{
		if( InfoCarrier.GetInfoCarrier().DailyDungeon )
		{
			if( _event.prepPool.SelectedSlot == null || _event.prepPool.SelectedIndex != _event.slotIndex )
			{
				_event.prepPool.SelectedSlot = _event.slot;
				_event.prepPool.SelectedIndex = _event.slotIndex;
			}
			else
			{
				_event.prepPool.SelectedSlot = null;
				_event.prepPool.SelectedIndex = -1;
			}

			_event.prepPool.Refresh();
			PrepPanel.RefreshPanel();
		}
	}

	/// <summary>
	/// Gathers credentials and starts the two-stage server check. Platform credentials are the
	/// platform user ID plus an MD5 of a fixed prefix joined to it, computed only when the ID is
	/// non-empty. Account credentials are used only when both the username and the password hash
	/// are set. The start, end, name and stats handlers repeat the same gathering.
	/// </summary>
	public virtual void ProcessGameEvent(CheckDailyRunEvent _event )
	{
		string platformUserID = string.Empty;
		string platformPassword = string.Empty;

		platformUserID = DailyLeaderboardHandler.GetPlatformUserID();
		if( platformUserID != string.Empty )
		{
			platformPassword = md5.MD5( "LEADERBOARD_SALT_PLACEHOLDER" + platformUserID );
		}

		string userName = string.Empty;
		string passHash = string.Empty;
		if( InfoCarrier.GetInfoCarrier().username != string.Empty && InfoCarrier.GetInfoCarrier().passwordHash != string.Empty )
		{
			userName = InfoCarrier.GetInfoCarrier().username;
			passHash = InfoCarrier.GetInfoCarrier().passwordHash;
		}

		// The handle is kept so SwitchSceneEvent can stop this coroutine.
		checkDailyRoutine = AutoSingletonBehaviour<CoroutineUtils>.instance.StartCoroutine( WWWCheckDailyRun( _event.doRunImmediately, _event.fromKingdom, platformUserID, platformPassword, userName, passHash ) );

		// Queued right after starting the coroutine, which waits 0.2 s before reading any reply,
		// so this status is queued before any result from the check.
		EventManager.AddEvent(new SetDailyRunStatusEvent(false, false, string.Empty, -50, false));
	}

	/// <summary>
	/// Registers the run start with the server, sending the chosen prep indices packed into one
	/// integer together with a per-player auth ID.
	/// </summary>
	public virtual void ProcessGameEvent(StartDailyEvent _event )
	{
		string platformUserID = string.Empty;
		string platformPassword = string.Empty;

		platformUserID = DailyLeaderboardHandler.GetPlatformUserID();
		if( platformUserID != string.Empty )
		{
			platformPassword = md5.MD5( "LEADERBOARD_SALT_PLACEHOLDER" + platformUserID );
		}

		string userName = string.Empty;
		string passHash = string.Empty;
		if( InfoCarrier.GetInfoCarrier().username != string.Empty && InfoCarrier.GetInfoCarrier().passwordHash != string.Empty )
		{
			userName = InfoCarrier.GetInfoCarrier().username;
			passHash = InfoCarrier.GetInfoCarrier().passwordHash;
		}

		int preps = 0;
		List<int> prepIndexes = PrepPanel.GetPreparationsIndex();
		// Packs one decimal digit per pool, lowest pool first. Indices [2, 0, 1, 1] give 2 + 0·10
		// + 1·100 + 1·1000 = 1102. Each index must stay below 10, or neighbouring digits overlap.
		for( int loop = 0; loop < prepIndexes.Count; ++loop )
		{
			preps += ( (int)Mathf.Pow( 10, loop ) ) * prepIndexes[loop];
		}

		// The auth ID is generated only once and kept on InfoCarrier, so later starts reuse it.
		if( InfoCarrier.GetInfoCarrier().DailyAuthID == string.Empty )
		{
			InfoCarrier.GetInfoCarrier().DailyAuthID = Guid.NewGuid().ToString();
		}

		AutoSingletonBehaviour<CoroutineUtils>.instance.StartCoroutine( WWWStartDailyRun( platformUserID, platformPassword, userName, passHash, preps, InfoCarrier.GetInfoCarrier().DailyAuthID ) );

		PrepPanel.SetDailyStatus(false, false, false, string.Empty);
	}

	/// <summary>
	/// Uploads the run result using the seed stored by DailyRunEvent. The score-screen retry button
	/// posts this event again with the same values.
	/// </summary>
	public virtual void ProcessGameEvent(EndDailyEvent _event )
	{
		string platformUserID = string.Empty;
		string platformPassword = string.Empty;

		platformUserID = DailyLeaderboardHandler.GetPlatformUserID();
		if( platformUserID != string.Empty )
		{
			platformPassword = md5.MD5( "LEADERBOARD_SALT_PLACEHOLDER" + platformUserID );
		}

		string userName = string.Empty;
		string passHash = string.Empty;
		if( InfoCarrier.GetInfoCarrier().username != string.Empty && InfoCarrier.GetInfoCarrier().passwordHash != string.Empty )
		{
			userName = InfoCarrier.GetInfoCarrier().username;
			passHash = InfoCarrier.GetInfoCarrier().passwordHash;
		}

		int dailySeed = InfoCarrier.GetInfoCarrier().DailySeed;

		AutoSingletonBehaviour<CoroutineUtils>.instance.StartCoroutine( WWWEndDailyRun( platformUserID, platformPassword, userName, passHash, _event.victory, _event.xp, _event.piety, _event.damage, dailySeed ) );
	}

	/// <summary>
	/// Routes the check result. From the kingdom it updates the daily building panel; otherwise it
	/// looks up the PlayPanel object by name and skips the update if none exists. The prep panel
	/// then shows either the name prompt or the ready state.
	/// </summary>
	public virtual void ProcessGameEvent(SetDailyRunStatusEvent _event )
	{
		if( _event.fromKingdom )
		{
			BuildingPanel_DailyRun.GetInstance().SetDailyStatus( _event.seed, _event.canDoRun );
		}
		else
		{
			GameObject playButton = GameObject.Find("PlayPanel");
			if( playButton != null)
			{
				StartupPlayPanel playPanel = playButton.GetComponent<StartupPlayPanel>();
				playPanel.CanPlay = _event.canDoRun;
				playPanel.RandomSeed = _event.seed;
				playPanel.RefreshPanel();
			}
		}

		if( _event.needsName )
		{
			PrepPanel.SetDailyStatus(false, true, true, "Please provide a name for your leaderboard entries");
		}
		else
		{
			PrepPanel.SetDailyStatus(true, true, false, string.Empty);
		}
	}

	/// <summary>
	/// Trims the name and checks it with FileIO.IsValidFilename. An invalid name is rejected
	/// locally with no request. A valid one is sent by WWWSetLeaderboardName while the panel shows
	/// a connecting message.
	/// </summary>
	public virtual void ProcessGameEvent(SetLeaderboardNameEvent _event )
	{
		_event.name = _event.name.Trim();
		if( FileIO.IsValidFilename( _event.name ) )
		{
			string platformUserID = string.Empty;
			string platformPassword = string.Empty;

			platformUserID = DailyLeaderboardHandler.GetPlatformUserID();
			if( platformUserID != string.Empty )
			{
				platformPassword = md5.MD5( "LEADERBOARD_SALT_PLACEHOLDER" + platformUserID );
			}

			string userName = string.Empty;
			string passHash = string.Empty;
			if( InfoCarrier.GetInfoCarrier().username != string.Empty && InfoCarrier.GetInfoCarrier().passwordHash != string.Empty )
			{
				userName = InfoCarrier.GetInfoCarrier().username;
				passHash = InfoCarrier.GetInfoCarrier().passwordHash;
			}

			AutoSingletonBehaviour<CoroutineUtils>.instance.StartCoroutine( WWWSetLeaderboardName( platformUserID, platformPassword, userName, passHash, _event.name ) );

			PrepPanel.SetDailyStatus(false, false, false, "connecting ...");
		}
		else
		{
			PrepPanel.SetDailyStatus(false, true, true, "Invalid Name. Please enter something else.");
		}
	}

	/// <summary>
	/// Requests the player's stats. When a kingdom exists, the daily building panel shows loading
	/// text first, and WWWCheckDailyStats fills in the stats later.
	/// </summary>
	public virtual void ProcessGameEvent(CheckDailyStatsEvent _event )
	{
		if( KingdomManager.KingdomExists )
		{
			BuildingPanel_DailyRun.GetInstance().ShowLoadingText();
		}

		string platformUserID = string.Empty;
		string platformPassword = string.Empty;

		platformUserID = DailyLeaderboardHandler.GetPlatformUserID();
		if( platformUserID != string.Empty )
		{
			platformPassword = md5.MD5( "LEADERBOARD_SALT_PLACEHOLDER" + platformUserID );
		}

		string userName = string.Empty;
		string passHash = string.Empty;
		if( InfoCarrier.GetInfoCarrier().username != string.Empty && InfoCarrier.GetInfoCarrier().passwordHash != string.Empty )
		{
			userName = InfoCarrier.GetInfoCarrier().username;
			passHash = InfoCarrier.GetInfoCarrier().passwordHash;
		}

		AutoSingletonBehaviour<CoroutineUtils>.instance.StartCoroutine(WWWCheckDailyStats(platformUserID, platformPassword, userName, passHash));
	}

	/// <summary>
	/// The first stage asks for the day's seed. Only if a non-zero seed arrives without error does
	/// a CanPlay request decide whether this player may run. Each stage polls every 0.2 s for about
	/// ten seconds; setting counter to 25 ends the loop once the reply is in, and a reply still
	/// pending after the loop counts as an error. Any error, timeout or unparsable seed ends in one
	/// "Error contacting server" status.
	/// </summary>
	public IEnumerator WWWCheckDailyRun( bool _startImmediately, bool _fromKingdom, string _platformUserID, string _platformPasswordHash, string _username, string _passwordHash )
	{
		WWWForm seedform = new WWWForm();
		seedform.AddField("platform_id", platform_id);
		if( _username != string.Empty )
			seedform.AddField("user_name", _username);

		// The new GUID in the query gives each request a distinct URL.
		WWW webConnection = new WWW("http://leaderboard.example/DailySeed.php" + "?junkData=" + Guid.NewGuid().ToString(), seedform);

		float counter = 0;
		int seed = 0;
		bool connectionError = false;
		bool needsName = false;

		while(counter < 10f)
		{
			yield return new WaitForSeconds(0.2f);
			counter+=0.2f;

			if(webConnection.isDone)
			{
				//got it or there was an error
				counter = 25f;

				if(webConnection.error != null)
				{
					connectionError = true;
				}
				else
				{
					try
					{
						// int.Parse throws on non-numeric text, and the catch turns that into
						// connectionError.
						seed = int.Parse( webConnection.text );
					}
					catch
					{
						connectionError = true;
					}
				}
			}
		}

		if( !webConnection.isDone )
		{
			connectionError = true;
		}

		// A seed of 0 skips the CanPlay stage.
		if( !connectionError && seed != 0 )
		{
			WWWForm canPlayFrom = new WWWForm();
			canPlayFrom.AddField("action", "CanPlay");
			canPlayFrom.AddField("platform_id", platform_id);

			bool enoughData = false;
			// Platform credentials, account credentials or both are enough. With neither, no
			// request is made and "Not enough data sent" is posted.
			if( _platformUserID != string.Empty && _platformPasswordHash != string.Empty )
			{
				canPlayFrom.AddField("user_id_platform", _platformUserID);
				canPlayFrom.AddField("password_hash_platform", _platformPasswordHash);

				enoughData = true;
			}
			if( _username != string.Empty && _passwordHash != string.Empty )
			{
				canPlayFrom.AddField("user_name", _username);
				canPlayFrom.AddField("password_hash", _passwordHash);

				enoughData = true;
			}

			if( enoughData )
			{
				WWW webConnection2 = new WWW("http://leaderboard.example/DailyLeaderboard.php" + "?junkData=" + Guid.NewGuid().ToString(), canPlayFrom);

				counter = 0;

				while(counter < 10f)
				{
					yield return new WaitForSeconds(0.2f);
					counter+=0.2f;

					if(webConnection2.isDone)
					{
						//got it or there was an error
						counter = 25f;

						if(webConnection2.error != null)
						{
							connectionError = true;
						}
						else
						{
							// Server replies are compared against MD5 hashes of fixed words
							// computed by md5.MD5, not against the words themselves.
							if( webConnection2.text == md5.MD5( "invalid" ) )
							{
								EventManager.AddEvent(new SetDailyRunStatusEvent(false, false, "Not logged in", -100, _fromKingdom));
							}
							else
							{
								// The reply is read by position as three newline-separated lines:
								// attempt streak, current date and result, each with its key
								// prefix stripped. These parses sit outside any try block, so a
								// reply with fewer lines or bad values throws inside the
								// coroutine.
								string[] responseLines = webConnection2.text.Split("\n"[0]);
								int attemptStreak = int.Parse(responseLines[0].Replace("num_streak_attempt:", string.Empty));
								string currentDate = responseLines[1].Replace("current_date:", string.Empty);
								string result = responseLines[2].Replace("result:", string.Empty);

								// Saved here for GoPlayDailyEvent to copy into
								// InfoCarrier.DailyDate.
								date = DateTime.Parse(currentDate);

								if(result == md5.MD5("true"))
								{
									// Awards the bonus when this attempt completes a cycle of
									// five. A streak of 4 gives 4 % 5 = 4, so the bonus is
									// awarded; a streak of 5 gives 0, so it is not. A streak of 0
									// is excluded by the first test.
									if( attemptStreak > 0 && attemptStreak % attemptsRequiredForGold == attemptsRequiredForGold - 1 )
									{	
										InfoCarrier.GetInfoCarrier().AwardDailyGoldBonus = true;
									}

									EventManager.AddEvent(new SetDailyRunStatusEvent(true, false, "Enjoy The Daily!", seed, _fromKingdom));
									needsName = false;

									// With _startImmediately set, the run setup follows the status
									// without another click.
									if( _startImmediately )
									{
										EventManager.AddEvent( new DailyRunEvent( seed, _fromKingdom ) );
									}
									
								}
								// "needsname" still allows the run, but flags the status so the
								// prep panel asks for a leaderboard name.
								if(result == md5.MD5("needsname"))
								{	
									EventManager.AddEvent(new SetDailyRunStatusEvent(true, true, "Enjoy The Daily!", seed, _fromKingdom));									
									needsName = true;
									
									if( _startImmediately )
									{
										EventManager.AddEvent( new DailyRunEvent( seed, _fromKingdom ) );
									}
								}
								// An already-played result posts a status only, with no
								// DailyRunEvent.
								if(result == md5.MD5("hasplayed"))
								{
									EventManager.AddEvent(new SetDailyRunStatusEvent(false, false, "Already played today", seed, _fromKingdom));
								}
							}
						}
					}
				}

				if( !webConnection2.isDone )
				{
					connectionError = true;
				}
			}
			else
			{
				EventManager.AddEvent(new SetDailyRunStatusEvent(false, false, "Not enough data sent", -100, _fromKingdom));
			}
		}

		if( connectionError )
		{
			EventManager.AddEvent(new SetDailyRunStatusEvent(false, false, "Error contacting server", -150, _fromKingdom));
		}
	}

	/// <summary>
	/// Sends StartRun with the prep code and auth ID. Only a reply equal to the MD5 of "Success"
	/// queues GoPlayDailyEvent; any other reply is shown as already played, and errors or a timeout
	/// ask the player to retry. Without credentials no request is sent.
	/// </summary>
	public IEnumerator WWWStartDailyRun( string _platformUserID, string _platformPasswordHash, string _username, string _passwordHash, int _preps, string _authID )
	{
		WWWForm canPlayFrom = new WWWForm();
		canPlayFrom.AddField("action", "StartRun");
		canPlayFrom.AddField("platform_id", platform_id);

		canPlayFrom.AddField("preps", _preps);
		canPlayFrom.AddField("authID", _authID);
		bool enoughData = false;
		if( _platformUserID != string.Empty && _platformPasswordHash != string.Empty )
		{
			canPlayFrom.AddField("user_id_platform", _platformUserID);
			canPlayFrom.AddField("password_hash_platform", _platformPasswordHash);
			
			enoughData = true;
		}
		if( _username != string.Empty && _passwordHash != string.Empty )
		{
			canPlayFrom.AddField("user_name", _username);
			canPlayFrom.AddField("password_hash", _passwordHash);
			
			enoughData = true;
		}

		if( enoughData )
		{
			WWW webConnection = new WWW("http://leaderboard.example/DailyLeaderboard.php" + "?junkData=" + Guid.NewGuid().ToString(), canPlayFrom);
			
			float counter = 0;
			bool connectionError = false;
			
			while(counter < 10f)
			{
				yield return new WaitForSeconds(0.2f);
				counter+=0.2f;
				
				if(webConnection.isDone)
				{
					//got it or there was an error
					counter = 25f;
					
					if(webConnection.error != null)
					{
						connectionError = true;
					}
					else
					{
						if( webConnection.text == md5.MD5( "Success" ) )
						{
							EventManager.AddEvent(new GoPlayDailyEvent() );
						}
						else
						{
							PrepPanel.SetDailyStatus(false, true, false, "You've already played today's daily!");
						}
					}
				}
			}
			
			if( !webConnection.isDone )
			{
				connectionError = true;
			}
			
			if( connectionError )
			{
				PrepPanel.SetDailyStatus(true, true, false, "Error contacting server, please try again.");
			}
		}
		else
		{
			PrepPanel.SetDailyStatus(false, true, false, "You need to be logged in to play the daily.");
		}
	}

	/// <summary>
	/// Uploads xp, damage, piety and seed with an outcome field. A victory sends the MD5 of a fixed
	/// token; a loss sends the MD5 of "Loss" plus a random GUID, so every loss value differs. While
	/// waiting, the score-screen buttons are disabled and show the uploading text.
	/// </summary>
	public IEnumerator WWWEndDailyRun( string _platformUserID, string _platformPasswordHash, string _username, string _passwordHash, bool _victory, int _xp, int _piety, int _damage, int _dailySeed )
	{
		WWWForm canPlayFrom = new WWWForm();
		canPlayFrom.AddField("action", "EndRun");
		canPlayFrom.AddField("platform_id", platform_id);
		
		canPlayFrom.AddField("xp", _xp);
		canPlayFrom.AddField("damage", _damage);
		canPlayFrom.AddField("piety", _piety);
		canPlayFrom.AddField("seed", _dailySeed);

		
		if(_victory)
		{
			canPlayFrom.AddField("outcome", md5.MD5("VICTORY_TOKEN_PLACEHOLDER") );
		}
		else
		{
			canPlayFrom.AddField("outcome", md5.MD5("Loss" + Guid.NewGuid().ToString()) );
		}
		
		bool enoughData = false;
		if( _platformUserID != string.Empty && _platformPasswordHash != string.Empty )
		{
			canPlayFrom.AddField("user_id_platform", _platformUserID);
			canPlayFrom.AddField("password_hash_platform", _platformPasswordHash);
			
			enoughData = true;
		}
		if( _username != string.Empty && _passwordHash != string.Empty )
		{
			canPlayFrom.AddField("user_name", _username);
			canPlayFrom.AddField("password_hash", _passwordHash);
			
			enoughData = true;
		}
		
		if( enoughData )
		{
			WWW webConnection = new WWW("http://leaderboard.example/DailyLeaderboard.php" + "?junkData=" + Guid.NewGuid().ToString(), canPlayFrom);
			
			float counter = 0;
			bool connectionError = false;

			// Both buttons are set whenever ContinueButton is non-null.
			if(ScoreScreenManager.ContinueButton != null)
			{
				ScoreScreenManager.ContinueButton.Text = TextManager.getTextManager().GetText("System_Uploading");
				ScoreScreenManager.RestartButton.Text = TextManager.getTextManager().GetText("System_Uploading");
				ScoreScreenManager.ContinueButton.ButtonEnabled = false;
				ScoreScreenManager.RestartButton.ButtonEnabled = false;
			}
			
			while(counter < 10f)
			{
				yield return new WaitForSeconds(0.2f);
				counter+=0.2f;
				
				if(webConnection.isDone)
				{
					//got it or there was an error
					counter = 25f;
					
					if(webConnection.error != null)
					{
						connectionError = true;
					}
					else if(ScoreScreenManager.ContinueButton != null)
					{
						ScoreScreenManager.ContinueButton.Text = TextManager.getTextManager().GetText("UI_Continue");
						ScoreScreenManager.ContinueButton.ClearAllEvents();
						ScoreScreenManager.ContinueButton.AddEvent(InputEventType.MouseRelease, typeof(LeaveScoreScreenEvent));
						
						if( webConnection.text == md5.MD5( "Success" ) )
						{
							ScoreScreenManager.ContinueButton.ButtonEnabled = true;
							ScoreScreenManager.RestartButton.ButtonEnabled = true;
							ScoreScreenManager.ContinueButton.Text = TextManager.getTextManager().GetText("UI_Continue");
							ScoreScreenManager.RestartButton.Text = TextManager.getTextManager().GetText("System_Leaderboard");
						}
						else
						{
							ScoreScreenManager.ContinueButton.ButtonEnabled = true;
							// A database error reply turns Continue into an upload button that
							// posts EndDailyEvent with the same victory, xp, piety and damage, so
							// the upload can be retried. Other failing replies leave Restart
							// disabled.
							if( webConnection.text == md5.MD5("DB connection error") )
							{
								ScoreScreenManager.RestartButton.Text = TextManager.getTextManager().GetText("System_Error");
								ScoreScreenManager.ContinueButton.Text = TextManager.getTextManager().GetText("System_Upload");
								ScoreScreenManager.ContinueButton.ClearAllEvents();
								ScoreScreenManager.ContinueButton.AddEvent(InputEventType.MouseRelease, typeof(EndDailyEvent), new object[]{_victory, _xp, _piety, _damage} );
							}
						}
					}
				}
			}
			
			if( !webConnection.isDone )
			{
				connectionError = true;
			}
			
			
			
			// Timeouts and transport errors get the same retry button as a database error reply.
			if( connectionError && ScoreScreenManager.ContinueButton != null )
			{
				ScoreScreenManager.ContinueButton.ButtonEnabled = true;
				ScoreScreenManager.RestartButton.Text = TextManager.getTextManager().GetText("System_Error");
				ScoreScreenManager.ContinueButton.Text = TextManager.getTextManager().GetText("System_Upload");
				ScoreScreenManager.ContinueButton.ClearAllEvents();
				ScoreScreenManager.ContinueButton.AddEvent(InputEventType.MouseRelease, typeof(EndDailyEvent), new object[]{_victory, _xp, _piety, _damage} );
			}
		}
		else
		{
			// Without credentials nothing is uploaded, and Continue simply leaves the score
			// screen.
			ScoreScreenManager.ContinueButton.ButtonEnabled = true;
			ScoreScreenManager.ContinueButton.Text = TextManager.getTextManager().GetText("UI_Continue");
			ScoreScreenManager.ContinueButton.ClearAllEvents();
			ScoreScreenManager.ContinueButton.AddEvent(InputEventType.MouseRelease, typeof(LeaveScoreScreenEvent));
		}
	}
	
	/// <summary>
	/// Sends SetName. A reply equal to the MD5 of "Success" shows "Name Set!"; any other reply or a
	/// network failure asks the player to try again.
	/// </summary>
	public IEnumerator WWWSetLeaderboardName( string _platformUserID, string _platformPasswordHash, string _username, string _passwordHash, string _name )
	{
		WWWForm canPlayFrom = new WWWForm();
		canPlayFrom.AddField("action", "SetName");
		canPlayFrom.AddField("platform_id", platform_id);
		canPlayFrom.AddField("name", _name);
		
		bool enoughData = false;
		if( _platformUserID != string.Empty && _platformPasswordHash != string.Empty )
		{
			canPlayFrom.AddField("user_id_platform", _platformUserID);
			canPlayFrom.AddField("password_hash_platform", _platformPasswordHash);
			
			enoughData = true;
		}
		if( _username != string.Empty && _passwordHash != string.Empty )
		{
			canPlayFrom.AddField("user_name", _username);
			canPlayFrom.AddField("password_hash", _passwordHash);
			
			enoughData = true;
		}
		
		if( enoughData )
		{
			WWW webConnection = new WWW("http://leaderboard.example/DailyLeaderboard.php" + "?junkData=" + Guid.NewGuid().ToString(), canPlayFrom);
			
			float counter = 0;
			bool connectionError = false;
			
			while(counter < 10f)
			{
				yield return new WaitForSeconds(0.2f);
				counter+=0.2f;
				
				if(webConnection.isDone)
				{
					//got it or there was an error
					counter = 25f;
					
					if(webConnection.error != null)
					{
						connectionError = true;
					}
					else
					{
						if( webConnection.text == md5.MD5( "Success" ) )
						{
							PrepPanel.SetDailyStatus(true, true, false, "Name Set!");
						}
						else
						{
							PrepPanel.SetDailyStatus(false, true, true, "Could not set name. Please try again.");
						}
					}
				}
			}
			
			if( !webConnection.isDone )
			{
				connectionError = true;
			}
			
			if( connectionError )
			{
				PrepPanel.SetDailyStatus(false, true, true, "There was an error connecting to the server. Please try again.");
			}
		}
		else
		{
			PrepPanel.SetDailyStatus(false, true, true, "Need to be logged in to set name or play daily.");
		}
	}

	/// <summary>
	/// Sends GetMyStats and passes the parsed result to the daily building panel when a kingdom
	/// exists. On a network error or timeout nothing is posted.
	/// </summary>
	private IEnumerator WWWCheckDailyStats( string _platformUserID, string _platformPasswordHash, string _username, string _passwordHash )
	{
		WWWForm leaderboardForm = new WWWForm();
		
		leaderboardForm.AddField("action", "GetMyStats");
		leaderboardForm.AddField("platform_id", platform_id);

		bool enoughData = false;
		if( _platformUserID != string.Empty && _platformPasswordHash != string.Empty )
		{
			leaderboardForm.AddField("user_id_platform", _platformUserID);
			leaderboardForm.AddField("password_hash_platform", _platformPasswordHash);

			enoughData = true;
		}
		if( _username != string.Empty && _passwordHash != string.Empty )
		{
			leaderboardForm.AddField("user_name", _username);
			leaderboardForm.AddField("password_hash", _passwordHash);
			
			enoughData = true;
		}
		
		if( enoughData )
		{
			WWW webConnection = new WWW("http://leaderboard.example/DailyLeaderboard.php" + "?junkData=" + Guid.NewGuid().ToString(), leaderboardForm);
			
			float counter = 0;
			
			while(counter < 10f)
			{
				yield return new WaitForSeconds(0.2f);
				counter+=0.2f;
				
				if(webConnection.isDone)
				{
					//got it or there was an error
					counter = 25f;
					
					if(webConnection.error == null)
					{
						LeaderboardStatsData myData;
						// A "NODATA" reply stands for a player with no history: zeroed counts,
						// lastPlayed at DateTime.MinValue and today as the current date.
						if( webConnection.text == md5.MD5( "NODATA" ) )
						{
							myData = new LeaderboardStatsData();
							myData.attempts = 0;
							myData.attemptStreak = 0;
							myData.lastPlayed = DateTime.MinValue;
							myData.currentDate = DateTime.Today;
							myData.streak = 0;
							myData.streakBest = 0;
							myData.wins = 0;
						}
						else
						{
							myData = ParseLeaderboardStatsString( webConnection.text );
						}

						if( KingdomManager.KingdomExists )
						{
							// Attempts left until the bonus, equal to 5 − (streak mod 5). A streak
							// of 7 gives 5 − (7 − 5·1) = 3, and a streak of 4 gives 1. This
							// matches the award rule in WWWCheckDailyRun, which pays when the
							// streak before the run is 4, 9 and so on.
							int attemptsTillBonusGold = attemptsRequiredForGold - ( myData.attemptStreak - attemptsRequiredForGold * Mathf.FloorToInt( (float)myData.attemptStreak / (float)attemptsRequiredForGold ) );
							if( attemptsTillBonusGold == 0 )
								attemptsTillBonusGold = attemptsRequiredForGold;

							// Whole days between the server's current date and the last play. For
							// a player with no data, this spans all the way from
							// DateTime.MinValue.
							int daysSinceLastPlayed = myData.currentDate.Subtract(myData.lastPlayed).Days;
							BuildingPanel_DailyRun.GetInstance().SetDailyStats( myData.streak, myData.streakBest, myData.attempts, myData.wins, daysSinceLastPlayed, attemptsTillBonusGold );
						}
					}
				}
			}
		}
	}


	/// <summary>
	/// Parses "key:value" lines. The text is split on newlines with empty entries dropped, and each
	/// line is trimmed, which also strips a trailing carriage return. Keys absent from the text
	/// keep the defaults of a new LeaderboardStatsData, and unknown lines are ignored. A malformed
	/// value makes int.Parse or DateTime.Parse throw.
	/// </summary>
	public static LeaderboardStatsData ParseLeaderboardStatsString( string _dataString )
	{
		LeaderboardStatsData myData = new LeaderboardStatsData();

		string[] dataSplitUp = _dataString.Split(new string[] {"\n"}, StringSplitOptions.RemoveEmptyEntries);

		string tLine = string.Empty;
		for( int loop = 0; loop < dataSplitUp.Length; loop++ )
		{
			tLine = dataSplitUp[loop].Trim();

			// Each prefix includes its colon, so "num_streak:" does not match the
			// "num_streak_best:" or "num_streak_attempt:" lines.
			if( tLine.StartsWith( "num_streak:" ) )
			{
				// The value starts after the first colon, which belongs to the key, so colons
				// inside a time value stay intact.
				myData.streak = int.Parse( tLine.Substring(tLine.IndexOf(":")+1) );
			}
			if( tLine.StartsWith( "num_streak_best:" ) )
			{
				myData.streakBest = int.Parse( tLine.Substring(tLine.IndexOf(":")+1) );
			}
			if( tLine.StartsWith( "num_streak_attempt:" ) )
			{
				myData.attemptStreak = int.Parse( tLine.Substring(tLine.IndexOf(":")+1) );
			}
			if( tLine.StartsWith( "num_attempted:" ) )
			{
				myData.attempts = int.Parse( tLine.Substring(tLine.IndexOf(":")+1) );
			}
			if( tLine.StartsWith( "num_won:" ) )
			{
				myData.wins = int.Parse( tLine.Substring(tLine.IndexOf(":")+1) );
			}
			if( tLine.StartsWith( "last_played:" ) )
			{
				myData.lastPlayed = DateTime.Parse( tLine.Substring(tLine.IndexOf(":")+1) );
			}
			if( tLine.StartsWith( "current_date:" ) )
			{
				myData.currentDate = DateTime.Parse( tLine.Substring(tLine.IndexOf(":")+1) );
			}
		}

		return myData;
	}

    #region PrepTooltipShowWindow

    /// <summary>
    /// Opens the prep choice window beside the pool button that raised the event, with an arrow
    /// pointing back at it.
    /// </summary>
    public void ProcessGameEvent(PrepTooltipShowWindowDailyEvent _event)
    {
        PrepChoicePanel prepPanel = PrepChoicePanel.CreateNew(_event.buttonIndex, _event.slot, _event.pool, false);

        float topY = _event.button.transform.position.y;

        // Clamps the panel so its top stays at or below y = 20. Example: a button at y 15 with a
        // panel height of 8 would reach 23, so topY becomes 12.
        if (topY + prepPanel.Height > 20f)
        {
            topY = 20f - prepPanel.Height;
        }

        // Places the panel one panel width to the left of the button, at z −6.
        prepPanel.transform.position = new Vector3(
            _event.button.transform.position.x - prepPanel.Width,
            topY,
            -6f);

		_event.pool.Refresh();

        // The arrow targets the button position offset by half its width and half its height.
        prepPanel.SetArrow(_event.button.transform.position + new Vector3(_event.button.HalfWidth, _event.button.HalfHeight, 0f), AdvisorHandAppearanceEnum.right);

        prepPanel.NormalizePositions();
    }
    #endregion
}
