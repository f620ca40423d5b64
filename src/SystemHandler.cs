/*
 * Applies settings, display, audio, scene, login and external-link events. Most handlers write a
 * value onto the InfoCarrier singleton, change Unity screen or audio state, or write PlayerPrefs;
 * several queue follow-up events through EventManager instead of acting directly. Login runs as a
 * coroutine on the InfoCarrier object. It posts the credentials, waits about ten seconds, checks
 * the reply's hashes, then stores the login, queues the kingdom load or shows an error panel. The
 * switchInitiated flag lets only the first scene switch through for the life of this handler.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using ManagedSteam;
using ManagedSteam.SteamTypes;

public class SystemHandler : GameEventHandler
{
	/// <summary>
	/// Set by the first SwitchSceneEvent and not cleared in this class, so later switch requests on
	/// this handler are ignored.
	/// </summary>
	public bool switchInitiated;

	private const uint SOUNDTRACK_APP_ID = 0;
	
	#region Constructors

	public SystemHandler()
		: base(1)
	{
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
		typeList.Add(typeof(SetSavedLoginEvent));
		typeList.Add(typeof(LoginAttemptEvent));
		typeList.Add(typeof(FindSoundTrackEvent));
		typeList.Add(typeof(SwitchSceneEvent));
		typeList.Add(typeof(SetOnlineStatusEvent));
		typeList.Add(typeof(UIOpenExternalLinkEvent));
			typeList.Add(typeof(UIOpenFolderEvent));
		
		typeList.Add(typeof(SetRadialMenuEnabledEvent));
	}

	#endregion

	#region Event processing

	public virtual void ProcessGameEvent(SetRadialMenuEnabledEvent _event)
	{
		InfoCarrier.GetInfoCarrier().RadialMenuMode = _event.mode;
	}
	

	public virtual void ProcessGameEvent(ToggleDragModeEvent _event)
	{
		InfoCarrier.GetInfoCarrier().DragSelectMode = _event.dragMode;

	}
	public virtual void ProcessGameEvent(ToggleInvertButtonEvent _event)
	{
		InfoCarrier.GetInfoCarrier().EnemySelectButton = _event.buttonMode;
	}

	public virtual void ProcessGameEvent(ToggleDeselectOnMoveEvent _event)
	{
		InfoCarrier.GetInfoCarrier().DeselectOnMoveMode = _event.deselectOnMove;

		Debug.Log("Do what on move?: " + InfoCarrier.GetInfoCarrier().DeselectOnMoveMode.ToString());
		
	}
	
	public virtual void ProcessGameEvent(ToggleSelectionModeEvent _event)
	{
		InfoCarrier carrier = InfoCarrier.GetInfoCarrier();

		// Flips between the two selection modes and swaps the matching click handler. The swap
		// happens only when the old handler is registered; with neither registered, only the
		// stored mode changes.
		if(carrier.AttackSelectMode == SelectModeEnum.Classic)
		{
			carrier.AttackSelectMode = SelectModeEnum.RadialMenu;

			if(EventManager.GetHandlerByType(typeof(ClickHandler)) != null)
			{
				EventManager.RemoveHandler(EventManager.GetHandlerByType(typeof(ClickHandler)));
				EventManager.AddHandler(new SelectionClickHandler());
				
			}
		}
		else
		{
			carrier.AttackSelectMode = SelectModeEnum.Classic;

			if(EventManager.GetHandlerByType(typeof(SelectionClickHandler)) != null)
			{
				EventManager.RemoveHandler(EventManager.GetHandlerByType(typeof(SelectionClickHandler)));
				EventManager.AddHandler(new ClickHandler());
			}
			
		}
		// Closes any radial selection and selected panel left open from the previous mode,
		// whichever way the mode went.
		EventManager.AddEvent(new CloseRadialSelectionEvent());
		EventManager.AddEvent(new CloseSelectedPanelEvent());
	}

	public virtual void ProcessGameEvent(VolumeCycleEvent _event)
	{
		// Steps down a quarter and wraps to full below zero: 1 → 0.75 → 0.5 → 0.25 → 0 (mute) → 1.
		// An off-step start such as 0.3 goes to about 0.05, then wraps to 1 on the next press.
		float volume = AudioListener.volume;
		volume -= 0.25f;
		if(volume < 0f) volume = 1f;
		if(volume > 0f)
		{
			// The label shows the floored percentage, e.g. 0.75 → 75.
			_event.button.Text = string.Format(TextManager.getTextManager().GetText("System_Volume"), Mathf.Floor(volume * 100f));
		}
		else
		{
			_event.button.Text = TextManager.getTextManager().GetText("System_Volume_mute");
		}
		
		// Applying goes through VolumeSetEvent, so the listener, the stored setting and any open
		// volume panel are all updated by one handler.
		EventManager.AddEvent(new VolumeSetEvent(volume));
	}

	public virtual void ProcessGameEvent(VolumeSetEvent _event)
	{
		AudioListener.volume = _event.volume;
		InfoCarrier.GetInfoCarrier().VolumeMaster = _event.volume;
		// The status panel is refreshed only when one already exists.
		if(VolumeStatusPanel.Exists)
		{
			VolumeStatusPanel.CreateNew().RefreshPanel();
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
		if(!switchInitiated)
		{
			switchInitiated = true;
			LoadingPanel.CreateNew();
			// When the event asks for it, the InfoCarrier's game object is destroyed before the
			// asynchronous load begins.
			if(_event.destroyInfoCarrier)
				UnityEngine.Object.Destroy(InfoCarrier.GetInfoCarrier().gameObject);
			
			Application.LoadLevelAsync(_event.sceneName);
		}
	}

	public virtual void ProcessGameEvent(ScreenScaleEvent _event)
	{
		// The window scales the 800x600 base, e.g. ratio 1.5 gives 1200x900. The ratio is saved
		// and the fullscreen preference cleared.
		Screen.SetResolution(Mathf.RoundToInt(800f * _event.ratio), Mathf.RoundToInt(600f * _event.ratio), false);
		PlayerPrefs.SetFloat("resMultiplier", _event.ratio);
		PlayerPrefs.SetInt("fullscreen", 0);
	}
	
	public virtual void ProcessGameEvent(FullscreenToggleEvent _event)
	{
		// Leaving fullscreen returns to an 800x600 window. In both directions resMultiplier is
		// stored as 0.
		if(Screen.fullScreen)
		{
			Screen.SetResolution(800, 600, false);
			PlayerPrefs.SetInt("fullscreen", 0);
			PlayerPrefs.SetFloat("resMultiplier", 0f);
			
		}
		else
		{
			// Fullscreen uses the desktop resolution unless its aspect is narrower than 800/600
			// (about 1.333). A 1280x1024 display (1.25) gets 800x600 fullscreen; 1920x1080 (about
			// 1.78) keeps its own size.
			float ratio = (float)Screen.currentResolution.width / (float)Screen.currentResolution.height;
			float standardRatio = 800f / 600f;
			if(ratio < standardRatio)
			{
				Screen.SetResolution(800, 600, true);
			}
			else
			{
				Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
			}
			PlayerPrefs.SetInt("fullscreen", 1);
			PlayerPrefs.SetFloat("resMultiplier", 0f);
		}		
	}
	
	public virtual void ProcessGameEvent(QuitGameEvent _event)
	{
		Application.Quit();
	}

	public virtual void ProcessGameEvent(LogoutGameEvent _event)
	{
		// Deletes the password and verification hashes that SetSavedLoginEvent writes but keeps
		// the stored email and edition. It then destroys the InfoCarrier object and reloads
		// StartupScene.
		PlayerPrefs.DeleteKey("dd_user_valid_01");
		PlayerPrefs.DeleteKey("dd_user_valid_02");
		UnityEngine.Object.Destroy(InfoCarrier.GetInfoCarrier().gameObject);
		Application.LoadLevel("StartupScene");
	}

	public virtual void ProcessGameEvent(FindSoundTrackEvent _event)
	{
		// url stays false only when Steam is present, available and subscribed; every other path
		// opens the web page instead.
		bool url = false;
		if(Steamworks.SteamInterface != null)
		{
			if(Steamworks.SteamInterface.IsAvailable)
			{
				if(Steamworks.SteamInterface.Apps.IsSubscribed())
				{
					if(InfoCarrier.GetInfoCarrier().HasSoundtrack)
					{
						string URL = string.Empty;
						string OSX_URL = string.Empty;
						
						// Cuts the data path back one and two levels and appends soundtrack to
						// each, then queues opening both folders. E.g. /Games/Title/Title_Data
						// gives /Games/Title/soundtrack and /Games/soundtrack.
						URL = Application.dataPath;
						URL = URL.Substring(0, URL.LastIndexOf("/"));
						OSX_URL = URL.Substring(0, URL.LastIndexOf("/"));
						
						URL += "/soundtrack";
						OSX_URL += "/soundtrack";		
						Debug.Log("Opening URL (dataPath): " + URL);
						Debug.Log("OSX URL (dataPath): " + OSX_URL);
						
						EventManager.AddEvent(new UIOpenFolderEvent(URL));				
						EventManager.AddEvent(new UIOpenFolderEvent(OSX_URL));
					}
					else if(Steamworks.SteamInterface.Utils.IsOverlayEnabled())
					{
						AppID ddAppID = new AppID(SOUNDTRACK_APP_ID);
						Steamworks.SteamInterface.Friends.ActivateGameOverlayToStore(ddAppID, OverlayToStoreFlag.None);
						
					}
					// Whenever the user is subscribed, the Steam ID and its hash are stored,
					// whichever branch ran above. WWWLogin checks this pair before sending a
					// stored ID when Steam is absent.
					string steamID = Steamworks.SteamInterface.User.GetSteamID().ToString();
					PlayerPrefs.SetString("dd_user_steamID", steamID);
					PlayerPrefs.SetString("dd_user_valid_04", md5.MD5(steamID + "DD" + steamID));
				}
				else
				{
					url = true;
				}
			}
			else
			{
				url = true;
			}
		}
		else
		{
			url = true;
		}

		if(url)
		{
			Application.OpenURL("https://music.example/album/original-soundtrack");	
		}


	}
	
	public virtual void ProcessGameEvent(SetSavedLoginEvent _event)
	{
		PlayerPrefs.SetString("dd_user_email", _event.username);
		PlayerPrefs.SetString("dd_user_valid_01", _event.passworHash);
		PlayerPrefs.SetString("dd_user_valid_02", _event.verificationHash);
		PlayerPrefs.SetString("dd_user_edition", _event.editionHash);
	}

	public virtual void ProcessGameEvent(LoginAttemptEvent _event)
	{
		// A forced attempt only opens the login panel and returns, leaving IsNewGame as it was.
		if(_event.forceLoginPanel)
		{
			LoginPanel.CreateNew();
			return;
		}
		if(!InfoCarrier.GetInfoCarrier().DemoMode)
		{
			EventManager.AddEvent(new UIUpdateWaitingPanelEvent(TextManager.getTextManager().GetText("System_LoggingIn")));
		}
		else
		{
			// Demo mode shows a fixed, untranslated waiting message.
			EventManager.AddEvent(new UIUpdateWaitingPanelEvent("Loading..."));
		}
		
		

		// With both username and password hash present, the login is checked against the stored
		// verification hash. A mismatch runs a full login, which queues the kingdom load only on
		// success. A match queues the load at once and runs the login silently. Without both
		// fields the kingdom loads with no login at all.
		if(_event.username != string.Empty && _event.passworHash != string.Empty)
		{
			PlayerPrefs.SetString("dd_user_email", _event.username);
			if(InfoCarrier.GetInfoCarrier().verificationHash != md5.MD5(_event.username + _event.passworHash))
			{
				InfoCarrier.GetInfoCarrier().StartCoroutine(WWWLogin(	_event.username, 
					                                                  	_event.passworHash,
					                                                	_event.newGame,
						                                                false
				                                                	));
			}
			else
			{
				InfoCarrier.GetInfoCarrier().StartCoroutine(WWWLogin(	_event.username, 
					                                                  	_event.passworHash,
					                                                	_event.newGame,
						                                                true));
				EventManager.AddEvent(new LoadKingdomStartEvent(InfoCarrier.GetInfoCarrier().ProfileName));
			
			}
		}
		else
		{
			EventManager.AddEvent(new LoadKingdomStartEvent(InfoCarrier.GetInfoCarrier().ProfileName));
		}
		
		// Cleared on every non-forced attempt; at this point the login coroutine has only been
		// started, not finished.
		InfoCarrier.GetInfoCarrier().IsNewGame = false;
	}

	/// <summary>
	/// Posts user and pass, plus a Steam ID when one is known, then polls the reply. A live,
	/// subscribed Steam session sends its current ID and refreshes the stored ID and hash. With no
	/// Steam interface, a stored ID is sent only if its saved hash still matches. Silent mode
	/// suppresses the kingdom load and every error panel except the session-conflict one.
	/// </summary>
	IEnumerator WWWLogin(string _user, string _pass, bool newGame, bool _silentLogin)
	{
        WWWForm loginform = new WWWForm();
        loginform.AddField("user", _user);
        loginform.AddField("pass", _pass);

	    if(Steamworks.SteamInterface != null)
	    {
	        if(Steamworks.SteamInterface.IsAvailable && Steamworks.SteamInterface.Apps.IsSubscribed() )
	        {
	            loginform.AddField("steamID",Steamworks.SteamInterface.User.GetSteamID().ToString());
	            string steamID = Steamworks.SteamInterface.User.GetSteamID().ToString();
	            PlayerPrefs.SetString("dd_user_steamID",steamID);
	            PlayerPrefs.SetString("dd_user_valid_04", md5.MD5(steamID + "DD" + steamID));
	        }
	    }
	    else if(PlayerPrefs.HasKey("dd_user_steamID") && PlayerPrefs.HasKey("dd_user_valid_04"))
	    {
	        string steamID = PlayerPrefs.GetString("dd_user_steamID");
	        if(PlayerPrefs.GetString("dd_user_valid_04") == md5.MD5(steamID + "DD" + steamID))
	        {
	            loginform.AddField("steamID",steamID);
	        }
	    }

		// A new GUID in the query string makes each request URL different.
		WWW webConnection = new WWW("https://www.login.example/login.php?junkData=" + Guid.NewGuid().ToString(),loginform);

		// Polls every 0.2 s, about 50 times, for roughly 10 s. On completion, counter jumps to 25
		// to end the loop, so the timeout check after the loop finds isDone false only when the
		// wait ran out.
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
						List<ButtonBase> buttonList = new List<ButtonBase>();
					
						SpriteBase errorSprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/Error", 
						                                                                64, 
						                                                                64, 
						                                                                2.1333334f, 
						                                                                2.1333334f);
						errorSprite.Visible=false;
					
						PaperTextButton retryButton = PaperTextButton.CreateNew(3f,
																				1f,
																				TextManager.getTextManager().GetText("System_Button_OK"),
																				0);
                        // OK restarts at StartupScene through a SwitchSceneEvent.
                        retryButton.AddEvent(InputEventType.MouseRelease, typeof(SwitchSceneEvent), new object[]{"StartupScene"});
					
						buttonList.Add(retryButton);
					
						ChoicePanel.CreateNew(TextManager.getTextManager().GetText("System_ServerConnectionError"),
						                        		buttonList,
						                        		errorSprite,
						                      			ImageAlign.left,
						                      			true);
					}
				}
				else	
				{
					// Any completed reply without a transport error hides the waiting panel,
					// whether or not the login is then accepted.
					EventManager.AddEvent(new UIHideWaitingPanelEvent());
					
					// The reply is read as seven space-separated tokens in a fixed order. Empty
					// entries are dropped so repeated spaces do not shift the positions.
					string[] loginStrings = webConnection.text.Split(new string[]{" "}, StringSplitOptions.RemoveEmptyEntries);
					string validationHash = loginStrings[0];
					string securityHash = loginStrings[1];
					string ipHash_old = loginStrings[2];
					string ipHash_new = loginStrings[3];
					string veriHash_current = loginStrings[4];
					string veriHash_next = loginStrings[5];
					string editionHash = loginStrings[6];
					string veriHash_saved =	PlayerPrefs.GetString("dd_user_valid_03", "NULL");
		
					// WWW handling for successful login / error cases in password
					PlayerPrefs.SetString("dd_user_valid_03", veriHash_next);
				
					// The reply is accepted only if the first token is the hash of "valid" and the
					// second is the hash of user plus pass.
					if( validationHash == md5.MD5("valid") && securityHash == md5.MD5(_user + _pass))
					{
						// The session continues if the two IP hashes match, the server's current
						// verification hash equals the one saved from the previous login, or this
						// is a new game. Otherwise the log-in or log-out choice panel is shown.
						if(ipHash_old == ipHash_new || veriHash_current == veriHash_saved || newGame)
						{
							InfoCarrier.GetInfoCarrier().username= _user;
							InfoCarrier.GetInfoCarrier().passwordHash= _pass;
							InfoCarrier.GetInfoCarrier().verificationHash = securityHash;
							InfoCarrier.GetInfoCarrier().TestOnline = true;
							
							if(editionHash == md5.MD5("special"))
							{
								InfoCarrier.GetInfoCarrier().SpecialEdition = true;
							}
							// Credentials are persisted through SetSavedLoginEvent, which writes
							// them to PlayerPrefs for the next start.
							EventManager.AddEvent(new SetSavedLoginEvent(_user,_pass,securityHash,editionHash));
							if(!_silentLogin)
							{
								EventManager.AddEvent(new LoadKingdomStartEvent(InfoCarrier.GetInfoCarrier().ProfileName));
								
							}
							
						}
						else
						{
							
							// This panel is shown even for a silent login, because this branch has
							// no _silentLogin check.
							List<ButtonBase> buttonList = new List<ButtonBase>();
					
							SpriteBase errorSprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/Error", 
								                                                                64, 
								                                                                64, 
								                                                                2.1333334f, 
								                                                                2.1333334f);
							errorSprite.Visible=false;

							
							
						
							PaperTextButton retryButton = PaperTextButton.CreateNew(3f,
							                                                        1f,
							                                                        "Log in",
							                                                        0);
							
                            retryButton.AddEvent(InputEventType.MouseRelease, typeof(SwitchSceneEvent), new object[]{"StartupScene"});

							PaperTextButton continueButton = PaperTextButton.CreateNew(3f,
							                                                        1f,
							                                                        "Log out",
							                                                        0);
							// Log out queues LogoutGameEvent, which clears the saved hashes and
							// reloads StartupScene.
							continueButton.AddEvent(InputEventType.MouseRelease, typeof(LogoutGameEvent), new object[]{});

							buttonList.Add(retryButton);
							buttonList.Add(continueButton);

							
							ChoicePanel.CreateNew("Someone else logged in while you were playing, you need to log in again, or log out and continue without cloud saves",
							                      buttonList,
							                      errorSprite,
							                      ImageAlign.left,
							                      true);

							
						}
					}
					else
					{
						// A reply with a wrong validation or security hash shows the same server
						// error panel as a failed connection.
						if(!_silentLogin)
						{
							
							List<ButtonBase> buttonList = new List<ButtonBase>();
						
							SpriteBase errorSprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/Error", 
								                                                                64, 
								                                                                64, 
								                                                                2.1333334f, 
								                                                                2.1333334f);
							errorSprite.Visible=false;
						
							PaperTextButton retryButton = PaperTextButton.CreateNew(3f,
							                                                        1f,
							                                                        TextManager.getTextManager().GetText("System_Button_OK"),
							                                                        0);
                        	retryButton.AddEvent(InputEventType.MouseRelease, typeof(SwitchSceneEvent), new object[]{"StartupScene"});
						
							buttonList.Add(retryButton);
						
							ChoicePanel.CreateNew(TextManager.getTextManager().GetText("System_ServerConnectionError"),
							                      buttonList,
							                      errorSprite,
							                      ImageAlign.left,
							                      true);
						}
					}
				}
			}
		}
		
		// Reached after a timeout, and also after any completed reply; only an unfinished request
		// shows the error here.
		if(!webConnection.isDone )
		{
			if(!_silentLogin)
			{
				List<ButtonBase> buttonList = new List<ButtonBase>();
			
				SpriteBase errorSprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/Error", 
					                                                                64, 
					                                                                64, 
					                                                                2.1333334f, 
					                                                                2.1333334f);
				errorSprite.Visible=false;
			
				PaperTextButton retryButton = PaperTextButton.CreateNew(3f,
				                                                        1f,
				                                                        TextManager.getTextManager().GetText("System_Button_OK"),
				                                                        0);
                retryButton.AddEvent(InputEventType.MouseRelease, typeof(SwitchSceneEvent), new object[]{"StartupScene"});
			
				buttonList.Add(retryButton);
			
				ChoicePanel.CreateNew(TextManager.getTextManager().GetText("System_ServerConnectionError"),
				                      buttonList,
				                      errorSprite,
				                      ImageAlign.left,
				                      true);
			}
		}
	}

	public virtual void ProcessGameEvent(SetOnlineStatusEvent _event)
	{
		InfoCarrier.GetInfoCarrier().Online = _event.onlineStatus;
	}
	
	public virtual void ProcessGameEvent(UIOpenExternalLinkEvent _event)
	{
		// A switch to windowed mode is only queued; the link opens right away, before that queued
		// event is handled.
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
	
	#endregion

}
