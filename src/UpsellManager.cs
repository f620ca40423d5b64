using UnityEngine;

/// <summary>
/// Root of UpsellScene, which the demo opens to tell of the full game. It brings up the event
/// manager and the system handler so the scene's links, quit and scene switches are answered.
/// </summary>
public class UpsellManager : MonoBehaviour
{
	private void Awake()
	{
		GameObject evntGO = new GameObject();
		evntGO.name = "EventManager";
		evntGO.AddComponent(typeof(EventManager));
		EventManager.AddHandler(new SystemHandler());
	}
}
