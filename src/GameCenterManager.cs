using System;
using System.Collections.Generic;

/// <summary>
/// Game Center on the iOS build: the authenticated player and their friends. Game Center is never
/// initialised here, so there is no player and every friends request fails.
/// </summary>
public static class GameCenterManager
{
	private static bool inited = false;
	private static GameCenterPlayer authedPlayer;
	private static List<string> friends = new List<string>();

	public static Action<ISN_Result> OnFriendsListLoaded { get; set; }

	public static bool IsInited
	{
		get { return inited; }
	}

	public static bool IsPlayerAuthed
	{
		get { return authedPlayer != null; }
	}

	public static GameCenterPlayer player
	{
		get { return authedPlayer; }
	}

	public static List<string> friendsList
	{
		get { return friends; }
	}

	/// <summary>
	/// The answer comes through OnFriendsListLoaded.
	/// </summary>
	public static void RetrieveFriends()
	{
		bool available = inited && IsPlayerAuthed;
		if (!available)
		{
			friends.Clear();
		}
		if (OnFriendsListLoaded != null)
		{
			OnFriendsListLoaded(new ISN_Result(available));
		}
	}

	public class GameCenterPlayer
	{
		public string playerId;
	}
}
