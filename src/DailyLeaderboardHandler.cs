using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Handles the leaderboard events listed in the constructor by storing the requested view on the
/// matching panel, building a form request and filling the panel from the parsed reply. Static
/// state (showOverall, showFriends, platform and the friend list) is shared across every instance.
/// </summary>
public class DailyLeaderboardHandler : GameEventHandler {

	/// <summary>
	/// Chooses between the overall totals panel and the per-weekday panel; every event handler
	/// below branches on it.
	/// </summary>
	public static bool showOverall = false;
	public static bool showFriends;
	/// <summary>
	/// These column names travel to the server as the colSort field. The weekday reset sorts by
	/// this one, and several of the others match the key prefixes read by the parsers below.
	/// </summary>
	public const string timeColumnName = "victory";
	public const string xpColumnName = "num_xp";
	public const string damageColumnName = "num_damage";
	public const string pietyColumnName = "num_piety";
	public const string currentStreakColumnName = "num_streak";
	public const string bestStreakColumnName = "num_streak_best";
	public const string totalWinsColumnName = "num_won";
	
	public enum Platform {
		PC,
		IOS,
		Android,
	};
	/// <summary>
	/// Picks the friend source in LoadFriendsRoutine and is sent as an integer platform_id, so the
	/// enum order defines the numbers sent (PC 0, IOS 1, Android 2).
	/// </summary>
	private static Platform platform;
	
	/// <summary>
	/// Uses the kingdom interface's panel while a kingdom exists and the score screen's panel
	/// otherwise, so each event acts on whichever screen is active.
	/// </summary>
	public DailyLeaderboardOverallPanel OverallLeaderboardPanel
		=> KingdomManager.KingdomExists ? KingdomManager.interfaceManager.DailyLeaderboardPanel : ScoreScreenManager.DailyLeaderboardPanel;
	
	public DailyLeaderboardWeekdayPanel WeekdayLeaderboardPanel
		=> KingdomManager.KingdomExists ? KingdomManager.interfaceManager.WeekdayLeaderboardPanel : ScoreScreenManager.WeekdayLeaderboardPanel;

	public DailyLeaderboardHandler() : base(10) {
		// Lists the five event types that match the ProcessGameEvent overloads below.
		typeList.Add(typeof(SortLeaderboardEvent));
		typeList.Add(typeof(RefreshLeaderboardEvent));
		typeList.Add(typeof(ShowLeaderboardEvent));
		typeList.Add(typeof(ChangeLeaderboardDayEvent));
		typeList.Add(typeof(ChangeLeaderboardPageEvent));
	}
	
	/// <summary>
	/// Finishes only after friendsLoaded turns true, which happens in the Steam loader or in one of
	/// the two platform callbacks. The Steam path sets it at once, so that wait ends without
	/// yielding; the mobile paths yield one frame per check until their callback fires.
	/// </summary>
	public static IEnumerator LoadFriendsRoutine() {
		// Reset first so an earlier completed load does not end the wait before this request
		// answers.
		friendsLoaded = false;
		switch (platform) {
		case Platform.Android:
			GooglePlayManager.ActionFriendsListLoaded += OnLoadedAndroidFriends;
			GooglePlayManager.instance.loadConnectedPlayers();
			break;
		case Platform.IOS:
			GameCenterManager.OnFriendsListLoaded += OnLoadedIOSFriends;
			GameCenterManager.RetrieveFriends();
			break;
		case Platform.PC:
			LoadSteamFriends();
			break;
		}
		while (!friendsLoaded) {
			yield return null;
		}
	}
	
	/// <summary>
	/// Kept between loads: a failed or unavailable source leaves the previous array in place, or
	/// null if none was ever loaded.
	/// </summary>
	static string[] friendIDs;
	static bool friendsLoaded = false;
	
	static void LoadSteamFriends() {
		// When Steam is not available, friendIDs is left untouched, yet the flag is still set so
		// the waiting routine does not spin forever.
		if (Steamworks.SteamInterface != null && Steamworks.SteamInterface.IsAvailable) {
			int numFriends = Steamworks.SteamInterface.Friends.GetFriendCount(ManagedSteam.SteamTypes.FriendFlags.Immediate);
			friendIDs = new string[numFriends];
			for (int i=0; i<numFriends; ++i) {
				friendIDs[i] = Steamworks.SteamInterface.Friends.GetFriendByIndex(i, ManagedSteam.SteamTypes.FriendFlags.Immediate).ToString();
			}
		}
		friendsLoaded = true;
	}
	
	static void OnLoadedIOSFriends(ISN_Result result) {
		// Unsubscribing inside the callback keeps repeated loads from stacking handlers that would
		// each fire on the next result.
		GameCenterManager.OnFriendsListLoaded -= OnLoadedIOSFriends;
		if (result.IsSucceeded) {
			friendIDs	= GameCenterManager.friendsList.ToArray();
		}
		friendsLoaded = true;
	}
	
	static void OnLoadedAndroidFriends(GooglePlayResult result) {
		GooglePlayManager.ActionFriendsListLoaded -= OnLoadedAndroidFriends;
		if (result.isSuccess) {
			friendIDs	= GooglePlayManager.instance.friendsList.ToArray();
		}
		friendsLoaded = true;
	}
	
	/// <summary>
	/// Changes only the rank offset and keeps the current sort column (and day, for the weekday
	/// view) from the panel.
	/// </summary>
	public virtual void ProcessGameEvent(ChangeLeaderboardPageEvent _event) {
		if (showOverall) {
			ShowOverallLeaderboard(showFriends, _event.rankOffset, OverallLeaderboardPanel.sortColumn);
		}
		else {
			ShowWeekdayLeaderboard(showFriends, WeekdayLeaderboardPanel.dayOffset, _event.rankOffset, WeekdayLeaderboardPanel.sortColumn);
		}
	}
		
	public virtual void ProcessGameEvent(ChangeLeaderboardDayEvent _event) {
		// Passing -1 leaves rankOffset out of the request, so moving to another day starts without
		// a page offset.
		ShowWeekdayLeaderboard(showFriends, _event.dayOffset, -1, WeekdayLeaderboardPanel.sortColumn);
	}
	
	public virtual void ProcessGameEvent(ShowLeaderboardEvent _event) {
		// These statics persist, so later Page, Sort and Refresh events reuse this view and
		// friends setting.
		showOverall = _event.showOverall;
		showFriends = _event.showFriends;
		if (showOverall) {
			if (_event.resetToDefaults) {
				// In the reset case, -1 and an empty sort column mean neither rankOffset nor
				// colSort is sent.
				ShowOverallLeaderboard(showFriends, -1, string.Empty);
			}
			else {
				ShowOverallLeaderboard(showFriends, OverallLeaderboardPanel.rankOffset, OverallLeaderboardPanel.sortColumn);
			}
		}
		else {
			if (_event.resetToDefaults) {
				// Day 0 is not sent, since only negative day offsets are added to the form, and
				// this reset sorts by the victory column.
				ShowWeekdayLeaderboard(showFriends, 0, -1, timeColumnName);
			}
			else {
				ShowWeekdayLeaderboard(showFriends, WeekdayLeaderboardPanel.dayOffset, WeekdayLeaderboardPanel.rankOffset, WeekdayLeaderboardPanel.sortColumn);
			}
		}
	}
	
	public virtual void ProcessGameEvent(RefreshLeaderboardEvent _event) {
		if (showOverall) {
			ShowOverallLeaderboard(showFriends, OverallLeaderboardPanel.rankOffset, OverallLeaderboardPanel.sortColumn);
		}
		else {
			ShowWeekdayLeaderboard(showFriends, WeekdayLeaderboardPanel.dayOffset, WeekdayLeaderboardPanel.rankOffset, WeekdayLeaderboardPanel.sortColumn);
		}
	}
		
	public virtual void ProcessGameEvent(SortLeaderboardEvent _event) {
		if (showOverall) {
			// Reloads only when the column actually changes, and then drops the rank offset to -1
			// so the new order is shown without one.
			if (_event.sortColumn != OverallLeaderboardPanel.sortColumn) {
				ShowOverallLeaderboard(showFriends, -1, _event.sortColumn);
			}
		}
		else {
			if (_event.sortColumn != WeekdayLeaderboardPanel.sortColumn) {
				ShowWeekdayLeaderboard(showFriends, WeekdayLeaderboardPanel.dayOffset, -1, _event.sortColumn);
			}
		}
	}
	
	void ShowOverallLeaderboard(bool _friendsOnly, int _rankOffset, string _sortColumn) {
		// The panel stores the requested view before loading, which is where the Refresh and Page
		// handlers read it back from.
		OverallLeaderboardPanel.rankOffset = _rankOffset;
		OverallLeaderboardPanel.sortColumn = _sortColumn;
		string platformUserID = string.Empty;
		string platformUserHash = string.Empty;
		platformUserID = GetPlatformUserID();
		// A salted MD5 is computed only when a platform ID was saved. Otherwise both values stay
		// empty, and the request coroutine ignores that pair.
		if (platformUserID != string.Empty) {
			platformUserHash = md5.MD5("LEADERBOARD_SALT_PLACEHOLDER"+platformUserID);
		}
	
		string username = string.Empty;
		string passwordHash = string.Empty;
		// Account credentials are used only when both parts are present; a name without a hash is
		// dropped entirely.
		if (InfoCarrier.GetInfoCarrier().username != string.Empty && InfoCarrier.GetInfoCarrier().passwordHash != string.Empty) {
			username = InfoCarrier.GetInfoCarrier().username;
			passwordHash = InfoCarrier.GetInfoCarrier().passwordHash;
		}

		// The panel is put into its loading state and redrawn before the request starts, and the
		// coroutine later replaces that state with data or an error.
		OverallLeaderboardPanel.MoveToCenterOfScreen(-4.0f);
		OverallLeaderboardPanel.SetLoading();
		OverallLeaderboardPanel.RefreshPanel();
		// The coroutine runs on the shared CoroutineUtils instance.
		CoroutineUtils.instance.StartCoroutine(WWWGetOverallLeaderboard(platformUserID, platformUserHash, username, passwordHash, _rankOffset, _sortColumn, _friendsOnly));
	}
	
	void ShowWeekdayLeaderboard(bool _friendsOnly, int _dayOffset, int _rankOffset, string _sortColumn) {
		WeekdayLeaderboardPanel.dayOffset = _dayOffset;
		WeekdayLeaderboardPanel.rankOffset = _rankOffset;
		WeekdayLeaderboardPanel.sortColumn = _sortColumn;
		string platformUserID = string.Empty;
		string platformUserHash = string.Empty;
		platformUserID = GetPlatformUserID();
		if (platformUserID != string.Empty) {
			platformUserHash = md5.MD5("LEADERBOARD_SALT_PLACEHOLDER"+platformUserID);
		}
	
		string username = string.Empty;
		string passwordHash = string.Empty;
		if (InfoCarrier.GetInfoCarrier().username != string.Empty && InfoCarrier.GetInfoCarrier().passwordHash != string.Empty) {
			username = InfoCarrier.GetInfoCarrier().username;
			passwordHash = InfoCarrier.GetInfoCarrier().passwordHash;
		}
		WeekdayLeaderboardPanel.MoveToCenterOfScreen(-4.0f);
		WeekdayLeaderboardPanel.SetLoading();
		WeekdayLeaderboardPanel.RefreshPanel();
		CoroutineUtils.instance.StartCoroutine(WWWGetWeekdayLeaderboard(platformUserID, platformUserHash, username, passwordHash, _dayOffset, _rankOffset, _sortColumn, _friendsOnly));
	}
	
	IEnumerator WWWGetOverallLeaderboard(string _platformUserID, string _platformPasswordHash, string _username, string _passwordHash, int _rankOffset, string _sortCol, bool _friendsOnly) {
		WWWForm leaderboardForm = new WWWForm();
		leaderboardForm.AddField("action", "GetTotalsPage");
		leaderboardForm.AddField("platform_id", (int)platform);
		if (_friendsOnly) {
			// For friends-only views this waits for the friend list. Each ID is then added as a
			// repeated friendIDs[] field; with a null list, no friend fields are added.
			yield return CoroutineUtils.instance.StartCoroutine(LoadFriendsRoutine());
			if (friendIDs != null) {
				for (int i=0; i<friendIDs.Length; ++i) {
					leaderboardForm.AddField("friendIDs[]", friendIDs[i]);
				}
			}
		}
		// Negative rank offsets mean "no offset" and are omitted from the form.
		if (_rankOffset >= 0) {
			leaderboardForm.AddField("rankOffset", _rankOffset);
		}
		if (_sortCol != string.Empty) {
			leaderboardForm.AddField("colSort", _sortCol);
		}

		// Either credential pair is enough. If neither is present, no request is made and the
		// login error is shown instead.
		bool enoughData = false;
		if (_platformUserID != string.Empty && _platformPasswordHash != string.Empty) {
			leaderboardForm.AddField("user_id_platform", _platformUserID);
			leaderboardForm.AddField("password_hash_platform", _platformPasswordHash);
			enoughData = true;
		}
		if (_username != string.Empty && _passwordHash != string.Empty) {
			leaderboardForm.AddField("user_name", _username);
			leaderboardForm.AddField("password_hash", _passwordHash);
			enoughData = true;
		}
		if (enoughData) {
			// A new GUID on each call makes every request URL different.
			var webString = "https://www.game-scores.example/DailyLeaderboard.php?junkData=" + Guid.NewGuid().ToString();
			WWW webConnection = new WWW(webString, leaderboardForm);
	
			// Polls every 0.2 s until about 10 s have passed (roughly 50 checks). Setting counter
			// to 25 on completion is what exits the loop early.
			float counter = 0;
			bool connectionError = false;
			while (counter < 10) {
				yield return new WaitForSeconds(0.2f);
				counter += 0.2f;
				if (webConnection.isDone) {
					counter = 25;
					if (webConnection.error != null) {
						connectionError = true;
					}
					else {
						// The server signals rejected input by replying with the MD5 of "invalid",
						// so the body is compared against that hash.
						if (webConnection.text == md5.MD5("invalid")) {
							OverallLeaderboardPanel.SetError("The incorrect data was sent.\nYou can retry, but you should probably contact the developer");
						}
						else {
							// The reply is split on the literal !NEWLINE! marker. Row 0 holds the
							// caller's rank and the total, and every later row is one entry.
							string[] dataRows	= webConnection.text.Split(new string[]{"!NEWLINE!"}, StringSplitOptions.RemoveEmptyEntries);
							List<LeaderboardOverallData> myData	= new List<LeaderboardOverallData>();
							LeaderboardRankData rankData		= ParseRankLeaderboardString(dataRows[0]);
							for (int i=1; i<dataRows.Length; ++i) {
								LeaderboardOverallData tempData	= ParseOverallLeaderboardString(dataRows[i]);
								// Rows with too few recognised fields are dropped instead of being
								// shown half-filled.
								if (tempData.valid) {
									myData.Add(tempData);
								}
							}
							OverallLeaderboardPanel.SetData(myData, rankData.myRank, rankData.totalRanks);
						}
					}
				}
			}
			// Reaching this point unfinished means the roughly 10 s loop ran out, which is
			// reported as a connection error like a request error.
			if (!webConnection.isDone) {
				connectionError = true;
			}
			if (connectionError) {
				OverallLeaderboardPanel.SetError("The leaderboard could not be reached.\nPlease try again.");
			}
		}
		else {
			OverallLeaderboardPanel.SetError("You cannot access the leaderboard without being logged in.\nPlease try again.");
		}
	}
	
	IEnumerator WWWGetWeekdayLeaderboard(string _platformUserID, string _platformPasswordHash, string _username, string _passwordHash, int _dayOffset, int _rankOffset, string _sortCol, bool _friendsOnly) {
		WWWForm leaderboardForm = new WWWForm();
		leaderboardForm.AddField("action", "GetWeekdayPage");
		leaderboardForm.AddField("platform_id", (int)platform);
		if (_friendsOnly) {
			yield return CoroutineUtils.instance.StartCoroutine(LoadFriendsRoutine());
			if (friendIDs != null) {
				for (int i=0; i<friendIDs.Length; ++i) {
					leaderboardForm.AddField("friendIDs[]", friendIDs[i]);
				}
			}
		}
		if (_rankOffset >= 0) {
			leaderboardForm.AddField("rankOffset", _rankOffset);
		}
		if (_sortCol != string.Empty) {
			leaderboardForm.AddField("colSort", _sortCol);
		}
		// Only negative day offsets are sent, so 0 (today) and any positive value leave the field
		// out.
		if (_dayOffset < 0) {
			leaderboardForm.AddField("dayOffset", _dayOffset);
		}

		bool enoughData = false;
		if (_platformUserID != string.Empty && _platformPasswordHash != string.Empty) {
			leaderboardForm.AddField("user_id_platform", _platformUserID);
			leaderboardForm.AddField("password_hash_platform", _platformPasswordHash);
			enoughData = true;
		}
		if (_username != string.Empty && _passwordHash != string.Empty) {
			leaderboardForm.AddField("user_name", _username);
			leaderboardForm.AddField("password_hash", _passwordHash);
			enoughData = true;
		}
		if (enoughData) {
			var webString = "https://www.game-scores.example/DailyLeaderboard.php?junkData=" + Guid.NewGuid().ToString();
			WWW webConnection = new WWW(webString, leaderboardForm);
			
			float counter = 0;
			bool connectionError = false;
			while (counter < 10) {
				yield return new WaitForSeconds(0.2f);
				counter += 0.2f;
				if (webConnection.isDone) {
					counter = 25;
					if (webConnection.error != null) {
						connectionError = true;
					}
					else {
						if (webConnection.text == md5.MD5("invalid")) {
							WeekdayLeaderboardPanel.SetError("The incorrect data was sent.\nYou can retry, but you should probably contact the developer");
						}
						else {
							string[] dataRows	= webConnection.text.Split(new string[]{"!NEWLINE!"}, StringSplitOptions.RemoveEmptyEntries);
							List<LeaderboardWeekdayData> myData	= new List<LeaderboardWeekdayData>();
							LeaderboardRankData rankData		= ParseRankLeaderboardString(dataRows[0]);
							for (int i=1; i<dataRows.Length; ++i) {
								LeaderboardWeekdayData tempData	= ParseWeekdayLeaderboardString(dataRows[i]);
								if (tempData.valid) {
									myData.Add(tempData);
								}
							}
							// Unlike the overall view, the weekday panel also receives today's
							// date along with the rows.
							WeekdayLeaderboardPanel.SetData(myData, rankData.myRank, rankData.totalRanks, DateTime.Today);
						}
					}
				}
			}
			if (!webConnection.isDone) {
				connectionError = true;
			}
			if (connectionError) {
				WeekdayLeaderboardPanel.SetError("The leaderboard could not be reached.\nPlease try again.");
			}
		}
		else {
			WeekdayLeaderboardPanel.SetError("You cannot access the leaderboard without being logged in.\nPlease try again.");
		}
	}

	/// <summary>
	/// Reads "key:value" lines from one entry. Each key includes its colon, so "num_streak_best:"
	/// is not also counted as "num_streak:". A value that int.Parse rejects throws out of this
	/// method.
	/// </summary>
	public static LeaderboardOverallData ParseOverallLeaderboardString(string _dataString) {
		LeaderboardOverallData data	= new LeaderboardOverallData();
		string[] lines				= _dataString.Split(new string[]{"\n"}, StringSplitOptions.RemoveEmptyEntries);
		string line	= string.Empty;
		int numValues	= 0;
		for (int i=0; i<lines.Length; ++i) {
			line = lines[i].Trim();
			if (line.StartsWith("rank:")) {
				// Everything after the first colon is the value, so "rank:12" gives 12.
				data.rank	= int.Parse(line.Substring(line.IndexOf(":")+1));
				numValues++;
			}
			if (line.StartsWith("num_won:")) {
				data.wins	= int.Parse(line.Substring(line.IndexOf(":")+1));
				numValues++;
			}
			if (line.StartsWith("num_streak:")) {
				data.streak	= int.Parse(line.Substring(line.IndexOf(":")+1));
				numValues++;
			}
			if (line.StartsWith("num_streak_best:")) {
				data.streakBest	= int.Parse(line.Substring(line.IndexOf(":")+1));
				numValues++;
			}
			if (line.StartsWith("name_leaderboard:")) {
				data.name	= line.Substring(line.IndexOf(":")+1);
				numValues++;
				// An entry with an empty name is shown as "unnamed".
				if (data.name == string.Empty) {
					data.name = "unnamed";
				}
			}
		}
		// There are five recognised keys and at least four must appear. A repeated key counts each
		// time, so four lines with only rank, wins and streaks can pass without a name.
		if (numValues < 4) {
			data.valid	= false;
		}
		else {
			data.valid	= true;
		}
		return data;
	}
	
	/// <summary>
	/// Works like the overall parser, but with nine keys, of which eight are needed.
	/// </summary>
	public static LeaderboardWeekdayData ParseWeekdayLeaderboardString(string _dataString) {
		LeaderboardWeekdayData data	= new LeaderboardWeekdayData();
		string[] lines				= _dataString.Split(new string[]{"\n"}, StringSplitOptions.RemoveEmptyEntries);
		string line	= string.Empty;
		int numValues	= 0;
		for (int i=0; i<lines.Length; ++i) {
			line = lines[i].Trim();
			if (line.StartsWith("rank:")) {
				data.rank	= int.Parse(line.Substring(line.IndexOf(":")+1));
				numValues++;
			}
			if (line.StartsWith("victory:")) {
				// Any positive number becomes true, so "victory:3" counts as a win and 0 or a
				// negative value does not.
				int victory = int.Parse(line.Substring(line.IndexOf(":")+1));
				data.victory = false;
				if (victory > 0)
					data.victory = true;
				numValues++;
			}
			if (line.StartsWith("seed:")) {
				data.seed	= int.Parse(line.Substring(line.IndexOf(":")+1));
				numValues++;
			}
			if (line.StartsWith("preparations:")) {
				data.preps	= int.Parse(line.Substring(line.IndexOf(":")+1));
				numValues++;
			}
			if (line.StartsWith("time_diff:")) {
				data.time	= int.Parse(line.Substring(line.IndexOf(":")+1));
				numValues++;
			}
			if (line.StartsWith("num_xp:")) {
				data.xp		= int.Parse(line.Substring(line.IndexOf(":")+1));
				numValues++;
			}
			if (line.StartsWith("num_damage:")) {
				data.damage		= int.Parse(line.Substring(line.IndexOf(":")+1));
				numValues++;
			}
			if (line.StartsWith("num_piety:")) {
				data.piety	= int.Parse(line.Substring(line.IndexOf(":")+1));
				numValues++;
			}
			if (line.StartsWith("name_leaderboard:")) {
				data.name	= line.Substring(line.IndexOf(":")+1);
				numValues++;
				if (data.name == string.Empty) {
					data.name = "unnamed";
				}
			}
		}
		if (numValues < 8) {
			data.valid	= false;
		}
		else {
			data.valid	= true;
		}
		return data;
	}
		
	public static LeaderboardRankData ParseRankLeaderboardString(string _dataString) {
		LeaderboardRankData data	= new LeaderboardRankData();
		// -1 stays as the result when the reply has no myRank line.
		data.myRank			= -1;
		string[] lines		= _dataString.Split(new string[]{"\n"}, StringSplitOptions.RemoveEmptyEntries);
		string line = string.Empty;
		for (int i=0; i<lines.Length; ++i) {
			line = lines[i].Trim();
			if (line.StartsWith("myRank:")) {
				// One is added to the server value, so "myRank:4" becomes 5; a missing totalRanks
				// stays at the type's default.
				data.myRank	= int.Parse(line.Substring(line.IndexOf(":")+1)) + 1;
			}
			if (line.StartsWith("totalRanks:")) {
				data.totalRanks	= int.Parse(line.Substring(line.IndexOf(":")+1));
			}
		}
		return data;
	}

	/// <summary>
	/// Returns the saved platform user ID, or an empty string when nothing is stored under the key,
	/// which makes the Show methods skip the platform credential pair.
	/// </summary>
	public static string GetPlatformUserID() {
		var key = "dd_user_steamID";
		if (PlayerPrefs.HasKey(key))
			return PlayerPrefs.GetString(key);
		return string.Empty;
	}
}
