/*
 * Handles startup and options events. Each handler writes settings or credentials into the
 * InfoCarrier singleton, PlayerPrefs, Screen or AudioListener, and several queue follow-up events
 * through EventManager instead of acting directly. Login runs in order: CheckSavedLoginEvent
 * restores saved credentials and entitlement flags. LoginAttemptEvent then chooses the credentials
 * and starts the WWWLogin coroutine on the InfoCarrier object. That coroutine moves StartupManager
 * through its screen states and queues profile loading. Scene changes pass through a one-shot
 * guard flag held by this handler.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using ManagedSteam.SteamTypes;

public class StartupSystemHandler : GameEventHandler
{
	/// <summary>
	/// Set on the first SwitchSceneEvent and never cleared in this class, so later switch requests
	/// to the same handler instance are ignored.
	/// </summary>
	public bool switchInitiated = false;
	
	public StartupSystemHandler() : base(1)
	{
		// Every type listed here has a ProcessGameEvent overload below, so keep the list and the
		// overloads in step.
		typeList.Add(typeof(ToggleDragModeEvent));
		typeList.Add(typeof(ToggleInvertButtonEvent));
		typeList.Add(typeof(ToggleSelectionModeEvent));
		typeList.Add(typeof(ToggleDeselectOnMoveEvent));
		typeList.Add(typeof(VolumeCycleEvent));
		typeList.Add(typeof(VolumeSetEvent));
		typeList.Add(typeof(SelectorOpacitySetEvent));
		typeList.Add(typeof(FilterModeSetEvent));
		typeList.Add(typeof(ScreenScaleEvent));
		typeList.Add(typeof(FullscreenToggleEvent));
		typeList.Add(typeof(QuitGameEvent));
		typeList.Add(typeof(LogoutGameEvent));
		typeList.Add(typeof(CheckSavedLoginEvent));
		typeList.Add(typeof(SetSavedLoginEvent));
		typeList.Add(typeof(LoginAttemptEvent));
		typeList.Add(typeof(FindSoundTrackEvent));
		typeList.Add(typeof(SwitchSceneEvent));
		typeList.Add(typeof(UIOpenExternalLinkEvent));
		typeList.Add(typeof(UIOpenFolderEvent));
		typeList.Add(typeof(CheckForUpdateEvent));
		typeList.Add(typeof(UIShowUpdateStatusEvent));
		typeList.Add(typeof(LinkAndroidAttemptEvent));
		typeList.Add(typeof(LinkIOSAttemptEvent));
		typeList.Add(typeof(CleanInfoCarrierEvent));
		typeList.Add(typeof(SetRadialMenuEnabledEvent));
	}
	
	public virtual void ProcessGameEvent(ToggleDragModeEvent _event)
	{
		InfoCarrier.GetInfoCarrier().DragSelectMode = _event.dragMode;
	}

	public virtual void ProcessGameEvent(SetRadialMenuEnabledEvent _event)
	{
		InfoCarrier.GetInfoCarrier().RadialMenuMode = _event.mode;
	}

	public virtual void ProcessGameEvent(ToggleInvertButtonEvent _event)
	{
		InfoCarrier.GetInfoCarrier().EnemySelectButton = _event.buttonMode;
	}

	public virtual void ProcessGameEvent(ToggleSelectionModeEvent _event)
	{
		InfoCarrier carrier = InfoCarrier.GetInfoCarrier();
		// Only Classic flips to RadialMenu; any other mode, including a reset one, becomes
		// Classic. The click handler is swapped only when the old one is registered; otherwise
		// just the stored mode changes.
		if (carrier.AttackSelectMode == SelectModeEnum.Classic)
		{
			carrier.AttackSelectMode = SelectModeEnum.RadialMenu;
			if (EventManager.GetHandlerByType(typeof(ClickHandler)) != null)
			{
				EventManager.RemoveHandler(EventManager.GetHandlerByType(typeof(ClickHandler)));
				EventManager.AddHandler(new SelectionClickHandler());
			}
		}
		else
		{
			carrier.AttackSelectMode = SelectModeEnum.Classic;
			if (EventManager.GetHandlerByType(typeof(SelectionClickHandler)) != null)
			{
				EventManager.RemoveHandler(EventManager.GetHandlerByType(typeof(SelectionClickHandler)));
				EventManager.AddHandler(new ClickHandler());
			}
		}
		// Queued in both directions so no radial selection stays open across a mode change.
		EventManager.AddEvent(new CloseRadialSelectionEvent());
	}
	
	public virtual void ProcessGameEvent(ToggleDeselectOnMoveEvent _event)
	{
		InfoCarrier.GetInfoCarrier().DeselectOnMoveMode = _event.deselectOnMove;
		Debug.Log("Do what on move?: " + InfoCarrier.GetInfoCarrier().DeselectOnMoveMode.ToString());
	}
	
	public virtual void ProcessGameEvent(VolumeCycleEvent _event)
	{
		float volume = AudioListener.volume;
		// Steps down by a quarter and wraps to full below zero: 1 → 0.75 → 0.5 → 0.25 → 0 → 1, and
		// 0.1 also wraps to 1.
		volume = volume - 0.25f;
		if(volume < 0f)
			volume = 1f;
		
		// The label shows the floored percentage, so 0.75 gives 75; exactly 0 gets the mute text
		// instead.
		if(volume > 0f)
			_event.button.Text = string.Format(TextManager.getTextManager().GetText("System_Volume"), Mathf.Floor(volume * 100));
		else
			_event.button.Text = TextManager.getTextManager().GetText("System_Volume_mute");
		
		// The volume is applied by the VolumeSet handler, so the stored value and the listener are
		// set in one place.
		EventManager.AddEvent(new VolumeSetEvent(volume));
	}
	
	public virtual void ProcessGameEvent(VolumeSetEvent _event)
	{
		InfoCarrier.GetInfoCarrier().VolumeMaster = _event.volume;
		AudioListener.volume = _event.volume;
		// The status panel is refreshed only when one already exists.
		if(VolumeStatusPanel.Exists)
		{
			VolumeStatusPanel panel = VolumeStatusPanel.CreateNew();
			panel.RefreshPanel();
		}
	}
	
	public virtual void ProcessGameEvent(SelectorOpacitySetEvent _event)
	{
		InfoCarrier.GetInfoCarrier().SelectorOpacity = _event.opacity;
	}
	
	public virtual void ProcessGameEvent(FilterModeSetEvent _event)
	{
		InfoCarrier.GetInfoCarrier().FilterMode = _event.filter;
		RenderManager.SetRenderScaling(_event.filter);
	}
	
	public virtual void ProcessGameEvent(SwitchSceneEvent _event)
	{
		// The guard stops a second load from starting while the first async load runs; destroying
		// InfoCarrier removes the singleton that the other handlers read.
		if(!switchInitiated)
		{
			switchInitiated = true;
			LoadingPanel.CreateNew();
			if(_event.destroyInfoCarrier)
				UnityEngine.Object.Destroy(InfoCarrier.GetInfoCarrier());
			
			Application.LoadLevelAsync(_event.sceneName);
		}
	}
	
	public virtual void ProcessGameEvent(ScreenScaleEvent _event)
	{
		// Scales the 800x600 base, so a ratio of 1.5 gives a 1200x900 window; the ratio is saved
		// with fullscreen off.
		Screen.SetResolution(Mathf.RoundToInt(800 * _event.ratio), Mathf.RoundToInt(600 * _event.ratio), false);
		PlayerPrefs.SetFloat("resMultiplier", _event.ratio);
		PlayerPrefs.SetInt("fullscreen", 0);
	}
	
	public virtual void ProcessGameEvent(FullscreenToggleEvent _event)
	{
		// Leaving fullscreen always goes back to an 800x600 window and stores a multiplier of 0.
		if(Screen.fullScreen)
		{
			Screen.SetResolution(800, 600, false);
			PlayerPrefs.SetInt("fullscreen", 0);
			PlayerPrefs.SetFloat("resMultiplier", 0);
		}
		else
		{
			float aspectRatio = ((float)Screen.currentResolution.width / (float)Screen.currentResolution.height);
			float maxAspect = 4f/3f;
			// Displays narrower than 4:3, such as 1280x1024 (1.25), get 800x600 fullscreen; wider
			// ones, such as 1920x1080 (about 1.78), use the desktop resolution.
			if(aspectRatio < maxAspect)
			{
				Screen.SetResolution(800, 600, true);
			}
			else
			{
				Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
			}
			PlayerPrefs.SetInt("fullscreen", 1);
			PlayerPrefs.SetFloat("resMultiplier", 0);
		}
	}
	
	public virtual void ProcessGameEvent(QuitGameEvent _event)
	{
		Application.Quit();
	}
	
	public virtual void ProcessGameEvent(LogoutGameEvent _event)
	{
		// The two saved hash keys are deleted but dd_user_email is kept; the screen state ends on
		// entry.
		StartupManager.SetState(StartupScreenStates.loading);
		PlayerPrefs.DeleteKey("dd_user_valid_01");
		PlayerPrefs.DeleteKey("dd_user_valid_02");
		InfoCarrier.GetInfoCarrier().username = string.Empty;
		InfoCarrier.GetInfoCarrier().passwordHash = string.Empty;
		InfoCarrier.GetInfoCarrier().verificationHash = string.Empty;
		InfoCarrier.GetInfoCarrier().TestOnline = false;
		StartupManager.SetState(StartupScreenStates.entry);
	}
	
	public virtual void ProcessGameEvent(FindSoundTrackEvent _event)
	{				
		// The web page is the fallback whenever the Steam interface is missing, is unavailable or
		// reports the app as not subscribed.
		bool openWeb = false;
		if(Steamworks.SteamInterface != null)
		{
			if(Steamworks.SteamInterface.IsAvailable)
			{
				if(Steamworks.SteamInterface.Apps.IsSubscribed())
				{
					if(InfoCarrier.GetInfoCarrier().HasSoundtrack)
					{
						string urlString = string.Empty;
						string urlString2 = string.Empty;
						urlString = Application.dataPath;
						// Builds two candidate folders from the parent and grandparent of
						// Application.dataPath; "/Games/App/App_Data" gives
						// "/Games/App/soundtrack" and "/Games/soundtrack". Both are opened because
						// on macOS dataPath points to the Contents folder inside the app bundle.
						urlString = urlString.Substring(0, urlString.LastIndexOf("/"));
						urlString2 = urlString.Substring(0, urlString.LastIndexOf("/"));
						
						urlString += "/soundtrack";
						urlString2 += "/soundtrack";
						Debug.Log("Opening URL (dataPath): " + urlString);
						Debug.Log("OSX URL (dataPath): " + urlString2);
						
						EventManager.AddEvent(new UIOpenFolderEvent(urlString));
						
						EventManager.AddEvent(new UIOpenFolderEvent(urlString2));
					}
					else
					{
						// Without the soundtrack flag, the overlay store page for that app ID
						// opens only if the overlay is enabled; otherwise nothing visible happens.
						if(Steamworks.SteamInterface.Utils.IsOverlayEnabled())
						{
							AppID appID = new AppID(261420);
							Steamworks.SteamInterface.Friends.ActivateGameOverlayToStore(appID, OverlayToStoreFlag.None);
						}
					}
					// Saves the Steam ID together with md5.MD5 of the ID placed on both sides of a
					// fixed infix. The no-Steam branches in CheckSavedLogin and WWWLogin recompute
					// this value before they use the saved ID.
					string steamID = Steamworks.SteamInterface.User.GetSteamID().ToString();
					PlayerPrefs.SetString("dd_user_steamID", steamID);
					PlayerPrefs.SetString("dd_user_valid_04", md5.MD5(steamID + "DD" + steamID));
				}
				else
				{
					openWeb = true;
				}
			}
			else
			{
				openWeb = true;
			}
		}
		else
		{
			openWeb = true;
		}
		
		if(openWeb)
		{
			Application.OpenURL("https://composer-music.example/album/original-soundtrack");
		}
	}
	
	public virtual void ProcessGameEvent(CheckSavedLoginEvent _event)
	{
		// Session fields start cleared so values from an earlier login do not survive when no
		// saved credentials exist.
		InfoCarrier.GetInfoCarrier().TestOnline = false;
		InfoCarrier.GetInfoCarrier().username = string.Empty;
		InfoCarrier.GetInfoCarrier().passwordHash = string.Empty;
		InfoCarrier.GetInfoCarrier().SpecialEdition = false;
		
		// Credentials are restored only when the email key and both hash keys exist; a non-empty
		// email then marks the session for an online check.
		if(PlayerPrefs.HasKey("dd_user_email") && PlayerPrefs.HasKey("dd_user_valid_01") && PlayerPrefs.HasKey("dd_user_valid_02"))
		{
			InfoCarrier.GetInfoCarrier().username = PlayerPrefs.GetString("dd_user_email");
			InfoCarrier.GetInfoCarrier().passwordHash = PlayerPrefs.GetString("dd_user_valid_01");
			InfoCarrier.GetInfoCarrier().verificationHash = PlayerPrefs.GetString("dd_user_valid_02");
			
			// The saved edition value is compared with md5.MD5 of a fixed word, the same form the
			// server returns as editionHash in WWWLogin.
			if(PlayerPrefs.GetString("dd_user_edition") == md5.MD5("special"))
		    	InfoCarrier.GetInfoCarrier().SpecialEdition = true;
			
			if(InfoCarrier.GetInfoCarrier().username != string.Empty)
				InfoCarrier.GetInfoCarrier().TestOnline = true;
		}
		else
		{
			if(Steamworks.SteamInterface != null)
			{
				if(Steamworks.SteamInterface.IsAvailable && Steamworks.SteamInterface.Apps.IsSubscribed())
				{
					string steamID = Steamworks.SteamInterface.User.GetSteamID().ToString();
					PlayerPrefs.SetString("dd_user_steamID", steamID);
					PlayerPrefs.SetString("dd_user_valid_04", md5.MD5(steamID + "DD" + steamID));
				}
			}
		}
		
		// With Steam live, ownership of the two app IDs sets SpecialEdition and HasSoundtrack and
		// saves matching values, so the no-Steam branch below can restore both flags later.
		if(Steamworks.SteamInterface != null)
		{
			if(Steamworks.SteamInterface.IsAvailable && Steamworks.SteamInterface.Apps.IsSubscribed())
			{
				string steamID = Steamworks.SteamInterface.User.GetSteamID().ToString();
				PlayerPrefs.SetString("dd_user_steamID", steamID);
				PlayerPrefs.SetString("dd_user_valid_04", md5.MD5(steamID + "DD" + steamID));
				
				AppID appID = new AppID(261421);
				if(Steamworks.SteamInterface.Apps.IsSubscribedApp(appID))
				{
					InfoCarrier.GetInfoCarrier().SpecialEdition = true;
					PlayerPrefs.SetString("dd_user_valid_05", md5.MD5(steamID + "SpecialEdition" + steamID));
				}
				
				AppID appID2 = new AppID(261420);
				if(Steamworks.SteamInterface.Apps.IsSubscribedApp(appID2))
				{
					InfoCarrier.GetInfoCarrier().HasSoundtrack = true;
					PlayerPrefs.SetString("dd_user_valid_06", md5.MD5(steamID + "SoundTrack" + steamID));
				}
			}
		}
		else
		{
			string steamID;
			// Without Steam, a flag comes back only when the saved Steam ID still matches its
			// check value and that flag's own value matches.
			if(PlayerPrefs.HasKey("dd_user_steamID") && PlayerPrefs.HasKey("dd_user_valid_04"))
			{
				steamID = PlayerPrefs.GetString("dd_user_steamID");
				if(PlayerPrefs.GetString("dd_user_valid_04") == md5.MD5(steamID + "DD" + steamID))
				{
					if(PlayerPrefs.HasKey("dd_user_valid_05") && PlayerPrefs.GetString("dd_user_valid_05") == md5.MD5(steamID + "SpecialEdition" + steamID))
						InfoCarrier.GetInfoCarrier().SpecialEdition = true;
					
					if(PlayerPrefs.HasKey("dd_user_valid_06") && PlayerPrefs.GetString("dd_user_valid_06") == md5.MD5(steamID + "SoundTrack" + steamID))
						InfoCarrier.GetInfoCarrier().HasSoundtrack = true;
				}
			}
		}
		
		// Demo mode overrides anything restored. It sets fixed demo hashes with an empty username,
		// so LoginAttempt goes offline unless its event carries a username or forces the login
		// panel.
		if(InfoCarrier.GetInfoCarrier().DemoMode)
		{
			InfoCarrier.GetInfoCarrier().username = string.Empty;
			InfoCarrier.GetInfoCarrier().passwordHash = md5.MD5("demo");
			InfoCarrier.GetInfoCarrier().verificationHash = md5.MD5("demo" + InfoCarrier.GetInfoCarrier().passwordHash);
			InfoCarrier.GetInfoCarrier().TestOnline = false;
		}
		else if(InfoCarrier.GetInfoCarrier().username == "demo")
		{
			// A saved "demo" account outside demo mode is discarded entirely.
			InfoCarrier.GetInfoCarrier().username = string.Empty;
			InfoCarrier.GetInfoCarrier().passwordHash = string.Empty;
			InfoCarrier.GetInfoCarrier().verificationHash = string.Empty;
		}
	}
	
	public virtual void ProcessGameEvent(SetSavedLoginEvent _event)
	{
		// These are the four keys CheckSavedLoginEvent reads back on the next start.
		PlayerPrefs.SetString("dd_user_email", _event.username);
		PlayerPrefs.SetString("dd_user_valid_01", _event.passworHash);
		PlayerPrefs.SetString("dd_user_valid_02", _event.verificationHash);
		PlayerPrefs.SetString("dd_user_edition", _event.editionHash);
	}
	
	public virtual void ProcessGameEvent(LoginAttemptEvent _event)
	{
		StartupManager.SetState(StartupScreenStates.loading);
		// An empty username in the event keeps the credentials that CheckSavedLoginEvent restored.
		if(_event.username != string.Empty)
		{
			InfoCarrier.GetInfoCarrier().username = _event.username;
			InfoCarrier.GetInfoCarrier().passwordHash = _event.passworHash;
		}
		
		if(InfoCarrier.GetInfoCarrier().username != string.Empty && InfoCarrier.GetInfoCarrier().passwordHash != string.Empty)
		{
			PlayerPrefs.SetString("dd_user_email", InfoCarrier.GetInfoCarrier().username);
			StartupManager.SetState(StartupScreenStates.login_attempt);
			// The login is silent when the stored verificationHash equals md5.MD5(username +
			// passwordHash), the securityHash a previous successful login saved. In silent mode,
			// connection and database failures load the profile offline instead of showing an
			// error screen.
			if(InfoCarrier.GetInfoCarrier().verificationHash != md5.MD5(InfoCarrier.GetInfoCarrier().username + InfoCarrier.GetInfoCarrier().passwordHash))
			{
				InfoCarrier.GetInfoCarrier().StartCoroutine(WWWLogin(InfoCarrier.GetInfoCarrier().username, InfoCarrier.GetInfoCarrier().passwordHash, InfoCarrier.GetInfoCarrier().IsNewGame, false));
			}
			else
			{
				InfoCarrier.GetInfoCarrier().StartCoroutine(WWWLogin(InfoCarrier.GetInfoCarrier().username, InfoCarrier.GetInfoCarrier().passwordHash, InfoCarrier.GetInfoCarrier().IsNewGame, true));
			}
		}
		else
		{
			// With no credentials, the login screen appears only if a restored session or
			// forceLoginPanel asked for online play; otherwise the default profile loads offline.
			if(_event.forceLoginPanel)
				InfoCarrier.GetInfoCarrier().TestOnline = true;

			if(InfoCarrier.GetInfoCarrier().TestOnline)
			{
				StartupManager.SetState(StartupScreenStates.login);
			}
			else
			{
				EventManager.AddEvent(new LoadProfileEvent("default"));
			}
		}
		
		// Cleared after the coroutine has already received its value, so only this attempt counts
		// as a new game.
		InfoCarrier.GetInfoCarrier().IsNewGame = false;
	}
	
	/// <summary>
	/// Runs as a coroutine on the InfoCarrier MonoBehaviour, so it stops if that object is
	/// destroyed. It posts the credentials, polls every 0.2 seconds for about 10 seconds, and sets
	/// the counter to 25 on completion to leave the loop. newGame makes every profile load here use
	/// "default" instead of the current profile name.
	/// </summary>
	IEnumerator WWWLogin(string _user, string _pass, bool newGame, bool _silentLogin)
	{
		WWWForm loginform = new WWWForm();
		loginform.AddField("user", _user);
		loginform.AddField("pass", _pass);
		
		if(Steamworks.SteamInterface != null)
		{
			// A Steam ID is sent only from a live Steam session, or from a saved ID whose check
			// value still matches.
			if(Steamworks.SteamInterface.IsAvailable && Steamworks.SteamInterface.Apps.IsSubscribed())
			{
				loginform.AddField("steamID", Steamworks.SteamInterface.User.GetSteamID().ToString());
				string steamID = Steamworks.SteamInterface.User.GetSteamID().ToString();
				PlayerPrefs.SetString("dd_user_steamID", steamID);
				PlayerPrefs.SetString("dd_user_valid_04", md5.MD5(steamID + "DD" + steamID));
			}
		}
		else 
		{
			if(PlayerPrefs.HasKey("dd_user_steamID") && PlayerPrefs.HasKey("dd_user_valid_04"))
			{
				string steamID = PlayerPrefs.GetString("dd_user_steamID");
				if(PlayerPrefs.GetString("dd_user_valid_04") == md5.MD5(steamID + "DD" + steamID))
				{
					loginform.AddField("steamID", steamID);
				}
			}
		}
		
		// A fresh GUID in the query string makes every request URL distinct.
		WWW webConnection = new WWW("https://www.game-server.example/login.php?junkData=" + System.Guid.NewGuid().ToString(), loginform);
		float counter = 0f;
		while(counter < 10f)
		{
			yield return new WaitForSeconds(0.2f);
			counter += 0.2f;
			
			if(webConnection.isDone)
			{
				counter = 25f;
				if(webConnection.error != null)
				{
					if(!_silentLogin)
					{
						InfoCarrier.GetInfoCarrier().passwordHash = string.Empty;
						InfoCarrier.GetInfoCarrier().TestOnline = false;
						StartupManager.SetState(StartupScreenStates.login_error_connection);
					}
					else
					{
						if(newGame)
							EventManager.AddEvent(new LoadProfileEvent("default"));
						else
							EventManager.AddEvent(new LoadProfileEvent(InfoCarrier.GetInfoCarrier().ProfileName));
						EventManager.AddEvent(new CheckDailyRunEvent(false, false));
					}
				}
				else
				{
					// The reply must hold at least seven space-separated tokens, in this order:
					// validation, security, old and new IP values, current and next verification
					// values, and edition.
					string[] loginStrings = webConnection.text.Split(new string[] {" "}, StringSplitOptions.RemoveEmptyEntries);
					string validationHash = loginStrings[0];
					string securityHash = loginStrings[1];
					
					string ipHash_old = loginStrings[2];
					string ipHash_new = loginStrings[3];
					
					string veriHash_current = loginStrings[4];
					string veriHash_next = loginStrings[5];
					string editionHash = loginStrings[6];
					
					// The previous verification value is read, defaulting to "NULL" when absent,
					// before the server's next value replaces it.
					string veriHash_saved = PlayerPrefs.GetString("dd_user_valid_03","NULL");
					PlayerPrefs.SetString("dd_user_valid_03", veriHash_next);
					
					// Success needs the validation token to equal md5.MD5 of a fixed word and the
					// security token to equal md5.MD5(user + pass), the same value LoginAttempt
					// compares for silent mode.
					if(validationHash == md5.MD5("valid") && securityHash == md5.MD5(_user +_pass))
					{
						// The login is accepted when any one of these holds: the IP values match,
						// the saved value equals the current one, nothing was saved yet, or this
						// is a new game. For example, a changed IP with a stale saved value shows
						// the other-login error.
						if(ipHash_old == ipHash_new || veriHash_current == veriHash_saved || veriHash_saved == "NULL" || newGame)
						{
							InfoCarrier.GetInfoCarrier().username = _user;
							InfoCarrier.GetInfoCarrier().passwordHash = _pass;
							InfoCarrier.GetInfoCarrier().verificationHash = securityHash;
							InfoCarrier.GetInfoCarrier().TestOnline = true;
							
							if(editionHash == md5.MD5("special"))
								InfoCarrier.GetInfoCarrier().SpecialEdition = true;
							
							// Queuing SetSavedLoginEvent saves the verified credentials, so the
							// next start can log in silently.
							EventManager.AddEvent(new SetSavedLoginEvent(_user, _pass, securityHash, editionHash));
							StartupManager.SetState(StartupScreenStates.loading);
							if(newGame)
								EventManager.AddEvent(new LoadProfileEvent("default"));
							else
								EventManager.AddEvent(new LoadProfileEvent(InfoCarrier.GetInfoCarrier().ProfileName));
							EventManager.AddEvent(new CheckDailyRunEvent(false, false));
						}
						else
							StartupManager.SetState(StartupScreenStates.login_error_otherlogin);
					}
					else
					{
						// Any non-success reply overwrites the saved verification key, which
						// CheckSavedLoginEvent restores and LoginAttempt compares to choose silent
						// mode.
						PlayerPrefs.SetString("dd_user_valid_02", validationHash);
						if(validationHash == md5.MD5("error"))
						{
							if(!_silentLogin)
							{
								StartupManager.SetState(StartupScreenStates.login_error_db);
							}
							else
							{
								if(newGame)
									EventManager.AddEvent(new LoadProfileEvent("default"));
								else
									EventManager.AddEvent(new LoadProfileEvent(InfoCarrier.GetInfoCarrier().ProfileName));
								EventManager.AddEvent(new CheckDailyRunEvent(false, false));
							}
						}
						else if(validationHash == md5.MD5("invalid"))
						{
							// Invalid and expired replies clear the password hash and show their
							// error screen, even during a silent login.
							InfoCarrier.GetInfoCarrier().passwordHash = string.Empty;
							StartupManager.SetState(StartupScreenStates.login_error_invalid);
						}
						else if(validationHash == md5.MD5("expired"))
						{
							InfoCarrier.GetInfoCarrier().passwordHash = string.Empty;
							StartupManager.SetState(StartupScreenStates.login_error_expired);
						}
						else if(validationHash == md5.MD5("expired_free"))
						{
							InfoCarrier.GetInfoCarrier().passwordHash = string.Empty;
							StartupManager.SetState(StartupScreenStates.login_error_expiredfree);
						}
						else
						{
							// An unrecognised reply is handled like a database error, except that
							// the silent fallback queues no daily-run check.
							if(!_silentLogin)
							{
								StartupManager.SetState(StartupScreenStates.login_error_db);
							}
							else
							{
								if(newGame)
									EventManager.AddEvent(new LoadProfileEvent("default"));
								else
									EventManager.AddEvent(new LoadProfileEvent(InfoCarrier.GetInfoCarrier().ProfileName));
							}
						}
					}
				}
			}
			
			
		}
		
		// Reached after about 10 seconds without a reply; a silent login then loads the profile
		// offline without a daily-run check.
		if(!webConnection.isDone)
		{
			if(!_silentLogin)
			{
				InfoCarrier.GetInfoCarrier().passwordHash = string.Empty;
				InfoCarrier.GetInfoCarrier().TestOnline = false;
				StartupManager.SetState(StartupScreenStates.login_error_connection);
			}
			else if(newGame)
				EventManager.AddEvent(new LoadProfileEvent("default"));
			else
				EventManager.AddEvent(new LoadProfileEvent(InfoCarrier.GetInfoCarrier().ProfileName));
		}
	}
	
	public virtual void ProcessGameEvent(UIOpenExternalLinkEvent _event)
	{
		// From fullscreen, the queued toggle switches to an 800x600 window.
		if(Screen.fullScreen)
		{
			EventManager.AddEvent(new FullscreenToggleEvent());
		}
		Application.OpenURL(_event.url);
	}
	
	public virtual void ProcessGameEvent(UIOpenFolderEvent _event)
	{
		if(Screen.fullScreen)
		{
			EventManager.AddEvent(new FullscreenToggleEvent());
		}
		Application.OpenURL(_event.filePath);
	}
	
	public virtual void ProcessGameEvent(CheckForUpdateEvent _event)
	{
		FileIO client = new FileIO();
		// Requires a GameObject named "PlayPanel" that carries a StartupPlayPanel; the button
		// shows the checking text before CheckForUpdate runs.
		StartupPlayPanel playPanel = GameObject.Find("PlayPanel").GetComponent<StartupPlayPanel>();
		playPanel.UpdateButtonText = TextManager.getTextManager().GetText("System_CheckingUpdate");
		playPanel.RefreshPanel();
		client.CheckForUpdate();
	}
	
	public virtual void ProcessGameEvent(UIShowUpdateStatusEvent _event)
	{
		StartupPlayPanel playPanel = GameObject.Find("PlayPanel").GetComponent<StartupPlayPanel>();
		string[] textArray = _event.updateText.Split('\n');
		// Exactly two lines means an update is available, and the second line becomes the URL;
		// "1.2\n" therefore counts as an update with an empty URL. Any other line count shows no
		// update.
		if(textArray.Length == 2)
		{
			playPanel.UpdateURL = textArray[1];
			playPanel.UpdateButtonText = TextManager.getTextManager().GetText("System_Button_UpdateAvailable");
		}
		else
		{
			playPanel.UpdateURL = string.Empty;
			playPanel.UpdateButtonText = TextManager.getTextManager().GetText("System_Button_NoUpdate");
		}
		
		playPanel.RefreshPanel();
	}
	
	public virtual void ProcessGameEvent(LinkAndroidAttemptEvent _event)
	{
		// Only a connected Google Play session produces a link, which carries the player ID and
		// md5.MD5 of the ID wrapped in a fixed phrase.
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
		{
			string googleID = GooglePlayManager.instance.player.playerId;
			EventManager.AddEvent(new UIOpenExternalLinkEvent("http://www.game-server.example/linkandroidaccount?action=validateGoogleID&googleID="+googleID+"&googleID_auth=" + md5.MD5("Desktop Dungeons" + googleID + "Desktop Dungeons")));
		}
		else
		{
			StartupManager.SetState(StartupScreenStates.link_error_notConnected);
		}
	}
	
	public virtual void ProcessGameEvent(LinkIOSAttemptEvent _event)
	{
		// Needs initialisation, an authenticated player and a non-null player object; each failure
		// leads to the same not-connected state.
		if(GameCenterManager.IsInited && GameCenterManager.IsPlayerAuthed)
		{
			if(GameCenterManager.player != null)
			{
				string gameID = GameCenterManager.player.playerId;
				EventManager.AddEvent(new UIOpenExternalLinkEvent("http://www.game-server.example/linkappleaccount?action=validateAppleID&appleID="+gameID+"&appleID_auth=" + md5.MD5("Desktop Dungeons" + gameID + "Desktop Dungeons")));
			}
			else
			{
				StartupManager.SetState(StartupScreenStates.link_error_notConnected);
			}
		}
		else
		{
			StartupManager.SetState(StartupScreenStates.link_error_notConnected);
		}
	}
	
	public virtual void ProcessGameEvent(CleanInfoCarrierEvent _event)
	{
		// Only the two codex lists are dropped; all other InfoCarrier state is kept.
		InfoCarrier.GetInfoCarrier().CodexEntries = null;
		InfoCarrier.GetInfoCarrier().CodexEntriesNew = null;
	}
}
