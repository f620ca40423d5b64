using UnityEngine;
using ManagedSteam;
using ManagedSteam.SteamTypes;

public class User : MonoBehaviour {

	public static User userInstance;

	IUser user;

	public System.IntPtr authTicket;
	public int authTicketLength;

	/// <summary>
	/// Stays null until Start finds the Steam interface, and stays null if startup failed.
	/// </summary>
	public static string Path
	{
		get;
		private set;
	}

	private void Start()
	{
		if (Steamworks.SteamInterface == null)
		{
			Debug.LogError("SteamInterface startup failed!");
			return;
		}
		// Get User reference.
		user = Steamworks.SteamInterface.User;

		// Get the path of the user data folder.
		Path = user.GetUserDataFolder().Path;
	}

	
	private void Update()
	{
	}
}
