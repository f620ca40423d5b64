using UnityEngine;

/// <summary>
/// Root of the startup scene. It sets up the event system and the startup handlers, then checks
/// for a saved login. SetState records which startup screen is current.
/// </summary>
public class StartupManager : MonoBehaviour
{
	public static EventManager eventManager;
	public static DailyPreparationPanel dailyPreparationPanel;

	private static StartupScreenStates state = StartupScreenStates.loading;

	public static StartupScreenStates State
	{
		get { return state; }
	}

	private void Awake()
	{
		state = StartupScreenStates.loading;

		GameObject evntGO = new GameObject();
		evntGO.name = "EventManager";
		eventManager = (EventManager)evntGO.AddComponent(typeof(EventManager));

		EventManager.AddHandler(new StartupSystemHandler());
		EventManager.AddHandler(new StartupInterfaceHandler());
		EventManager.AddHandler(new DailyRunHandler());
		EventManager.AddHandler(new SaveLoadHandler());

		dailyPreparationPanel = DailyPreparationPanel.CreateNew();

		EventManager.AddEvent(new CleanInfoCarrierEvent());
		EventManager.AddEvent(new CheckSavedLoginEvent());
		EventManager.AddEvent(new SetStartupStateEvent(StartupScreenStates.entry));
	}

	/// <summary>
	/// Records which startup screen is current. Showing each screen's panels belongs to J01.
	/// </summary>
	public static void SetState(StartupScreenStates _state)
	{
		state = _state;
		Debug.Log("Startup screen: " + _state);
	}
}
