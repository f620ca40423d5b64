using UnityEngine;

/// <summary>
/// Keeps the Steam connection for the whole session, with the stats and user behaviours on the
/// same object. SteamInterface is null when Steam is not running.
/// </summary>
public class Steamworks : MonoBehaviour
{
	public static ManagedSteam.Steam SteamInterface;

	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
		SteamInterface = ManagedSteam.Steam.Initialize();
		gameObject.AddComponent(typeof(SteamStats));
		gameObject.AddComponent(typeof(User));
	}

	/// <summary>
	/// Lets Steam deliver its callbacks.
	/// </summary>
	private void Update()
	{
		if (SteamInterface != null)
		{
			SteamInterface.Update();
		}
	}

	private void OnApplicationQuit()
	{
		if (SteamInterface != null)
		{
			SteamInterface.Shutdown();
			SteamInterface = null;
		}
	}
}
