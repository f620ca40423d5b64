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
	/// then sets up the scene.
	/// </summary>
	public void Awake()
	{
		InfoCarrier carrier = InfoCarrier.GetInfoCarrier();
		dungeon = (DungeonBuilderBase)InstanceBuilder.Build(carrier.Dungeon);
		gridManager = new GridManager(dungeon);
		player = new PlayerObject((PlayerClass)InstanceBuilder.Build(carrier.ClassChoice), (PlayerRace)InstanceBuilder.Build(carrier.RaceChoice));
		SetupScene();
	}

	/// <summary>
	/// Managers, handlers, the interface and the first level.
	/// </summary>
	protected void SetupScene()
	{
		throw new System.NotImplementedException("J35");
	}
}
