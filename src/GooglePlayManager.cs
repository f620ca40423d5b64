using System;
using System.Collections.Generic;

/// <summary>
/// The Google Play services of the Android build: the signed-in player and their friends. Without
/// a connection there is no player and every friends request fails.
/// </summary>
public class GooglePlayManager
{
	private static GooglePlayManager manager = new GooglePlayManager();

	public static Action<GooglePlayResult> ActionFriendsListLoaded { get; set; }

	private List<string> friends = new List<string>();
	private GooglePlayerInfo signedInPlayer;

	public static GooglePlayManager instance
	{
		get { return manager; }
	}

	public List<string> friendsList
	{
		get { return friends; }
	}

	/// <summary>
	/// Null while not connected.
	/// </summary>
	public GooglePlayerInfo player
	{
		get { return signedInPlayer; }
	}

	/// <summary>
	/// Asks for the player's connected friends; the answer comes through ActionFriendsListLoaded.
	/// </summary>
	public void loadConnectedPlayers()
	{
		bool connected = GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED;
		if (!connected)
		{
			friends.Clear();
		}
		if (ActionFriendsListLoaded != null)
		{
			ActionFriendsListLoaded(new GooglePlayResult(connected));
		}
	}

	public class GooglePlayerInfo
	{
		public string playerId;
	}
}
