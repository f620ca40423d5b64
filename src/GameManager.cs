using UnityEngine;

/// <summary>
/// Root of the GameplayScene. It holds the run's player, dungeon levels, interface and quests for
/// everything else to reach through its statics.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static PlayerObject player;
	public static GridManager gridManager;
	public static InterfaceManager interfaceManager;
	public static QuestManager questManager;
	public static DungeonBuilderBase dungeon;

	/// <summary>
	/// Builds the chosen dungeon and the player of the chosen class and race from the InfoCarrier,
	/// then sets up the scene; if that fails the run is marked as crashed.
	/// </summary>
	public void Awake()
	{
		InfoCarrier carrier = InfoCarrier.GetInfoCarrier();
		try
		{
			dungeon = (DungeonBuilderBase)InstanceBuilder.Build(carrier.Dungeon);
			gridManager = new GridManager(dungeon);
			player = new PlayerObject((PlayerClass)InstanceBuilder.Build(carrier.ClassChoice), (PlayerRace)InstanceBuilder.Build(carrier.RaceChoice, carrier.ForceFemale));
			player.Gold = carrier.GoldAllowance;
			SetupScene();
		}
		catch (System.Exception e)
		{
			// a run that crashes before it starts goes back to the kingdom, which refunds its preparations
			Debug.LogException(e);
			carrier.Crashed = true;
			Application.LoadLevel("KingdomScene");
		}
	}

	/// <summary>
	/// Managers, the quests the run carries, handlers, the interface and the first level.
	/// </summary>
	protected void SetupScene()
	{
		new GameObject("RenderManager").AddComponent<RenderManager>();
		new GameObject("EventManager").AddComponent<EventManager>();
		new GameObject("Animation Manager").AddComponent<AnimationManager>();
		new GameObject("Sound Manager").AddComponent<SoundManager>();
		questManager = new GameObject("QuestManager").AddComponent<QuestManager>();
		if (InfoCarrier.GetInfoCarrier().QuestData != null)
		{
			questManager.CurrentQuests.AddRange(InfoCarrier.GetInfoCarrier().QuestData);
		}

		gridManager.SetCurrentGrid(dungeon.BuildLevel());
		AddGameHandlers();
		player.Class.Setup(player);
		dungeon.AddEncounter(gridManager.CurrentGrid);
		interfaceManager = new GameObject("InterfaceManager").AddComponent<InterfaceManager>();
		dungeon.Populate();
	}

	/// <summary>
	/// The handlers of a run; classes, items, gods and dungeons add their own.
	/// </summary>
	protected void AddGameHandlers()
	{
		EventManager.AddHandler(new SystemHandler());
		EventManager.AddHandler(new GameHandler());
		EventManager.AddHandler(new CrashHandler());
		EventManager.AddHandler(new SaveLoadHandler());
		EventManager.AddHandler(new CodexHandler());
		EventManager.AddHandler(new SteamAchievementHandler());
		EventManager.AddHandler(new ClickHandler());
		// before the move handler, so the score sees each revealed block before it regenerates
		EventManager.AddHandler(new ScoreHandler(new ScoreData()));
		EventManager.AddHandler(new MoveHandler());
		EventManager.AddHandler(new AttackHandler());
		EventManager.AddHandler(new EnemyAbilityHandler());
		EventManager.AddHandler(new PlayerCorrosionHandler());
		EventManager.AddHandler(new PickupHandler());
		EventManager.AddHandler(new InventoryHandler());
		EventManager.AddHandler(new ConversionHandler());
		EventManager.AddHandler(new BaseItemGenerationHandler());
		EventManager.AddHandler(new EnemySpawnHandler());
		EventManager.AddHandler(new AuraHandler());
		EventManager.AddHandler(new TerrainChangeHandler());
		EventManager.AddHandler(new ThoughtBubbleHandler());
		EventManager.AddHandler(new HealthPotionHandler());
		EventManager.AddHandler(new ManaPotionHandler());
		EventManager.AddHandler(new GlyphHandler());
		EventManager.AddHandler(new BurnDamageHandler());
		EventManager.AddHandler(new PlayerDeathHandler());
		EventManager.AddHandler(new StatsHandler());
		EventManager.AddHandler(new DailyRunHandler());
		EventManager.AddHandler(new GodHandler());
	}
}
