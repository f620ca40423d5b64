/*
 * Drives the startup scene end to end through an in-process engine, feeding it events or simulated
 * mouse clicks one frame at a time. Each test instance boots a fresh scene and points preferences
 * at its own temporary directory. Run queues events and advances one frame, while Click presses
 * and releases the mouse over a named object across two frames. Dispose puts back the static
 * engine, screen and platform state that outlives an instance, since xUnit creates a new instance
 * per test. Several tests save preferences and call Boot again to check what survives a restart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The startup scene as the Player loads it: its objects, then StartupManager, which adds the handlers.
public class StartupTests : IDisposable
{
    /// <summary>
    /// The Guid gives every test instance its own preferences directory, which Boot exports through
    /// UNITY_PREFS_DIR.
    /// </summary>
    readonly string prefsDir = Path.Combine(Path.GetTempPath(), "startup-tests-" + Guid.NewGuid());

    public StartupTests()
    {
        // Booting here means every test starts on the entry screen after two frames.
        Boot();
    }

    public void Dispose()
    {
        // Engine, Screen and Steamworks are static, so without these resets a quit request, window
        // size or platform interface from one test would carry into the next.
        Engine.quitRequested = false;
        Screen.SetResolution(1280, 720, false);
        Steamworks.SteamInterface = null;
        // Directory.Delete throws on a missing directory, so it runs only when the directory
        // exists.
        if (System.IO.Directory.Exists(prefsDir))
        {
            System.IO.Directory.Delete(prefsDir, true);
        }
    }

    void Boot()
    {
        // ToArray takes a snapshot before the flags change. Clearing keepOnLoad keeps the load
        // below from holding on to objects that a previous Boot in the same test, such as a
        // restart in J09, marked to persist.
        foreach (GameObject go in Engine.objects.ToArray())
        {
            go.keepOnLoad = false;
        }
        // Clearing the loader stops a loader installed by EnterKingdom from building kingdom
        // objects during this load.
        Engine.sceneLoader = null;
        Engine.LoadNow("StartupScene");
        // The variable is set before PlayerPrefs.Reset, so the reset reads this test's directory,
        // where any earlier PlayerPrefs.Save wrote.
        Environment.SetEnvironmentVariable("UNITY_PREFS_DIR", prefsDir);
        PlayerPrefs.Reset();
        // Click projects through Camera.main, so the scene needs this camera.
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0f, 0f, -10f);
        foreach (Type type in new[] { typeof(InfoCarrier), typeof(DebugConsole), typeof(StartupPlayPanel), typeof(StartupChooseProfilePanel), typeof(StartupDeleteProfilePanel), typeof(StartupManager) })
        {
            // For example, StartupChooseProfilePanel becomes "ChooseProfilePanel" and InfoCarrier
            // stays as it is. PlayPanel is named explicitly.
            string name = type == typeof(StartupPlayPanel) ? "PlayPanel" : type.Name.Replace("Startup", string.Empty);
            // StartupManager is special-cased because stripping "Startup" would leave just
            // "Manager".
            new GameObject(type == typeof(StartupManager) ? "StartupManager" : name).AddComponent(type);
        }
        // Two frames let the new components finish starting up before a test reads State.
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>
    /// All events are queued before the single frame, so a call like the one in J11 handles six
    /// events in one frame.
    /// </summary>
    static void Run(params GameEvent[] events)
    {
        foreach (GameEvent e in events)
        {
            EventManager.AddEvent(e);
        }
        Engine.Frame();
    }

    static void Click(string name)
    {
        // The mouse goes to the screen projection of the centre of the named object's collider.
        Input.mouse = Camera.main.WorldToScreenPoint(GameObject.Find(name).GetComponent<Collider>().bounds.center);
        Input.SetButton(0, true);
        // EndFrame after each frame closes that frame's input, so the press and the release land
        // in separate frames.
        Engine.Frame();
        Input.EndFrame();
        Input.SetButton(0, false);
        Engine.Frame();
        Input.EndFrame();
    }

    [Fact]
    public void J01TheEntryScreenShowsItsButtonsAndTheCarriersPersist()
    {
        Assert.Equal(StartupScreenStates.entry, StartupManager.State);
        Assert.Equal("Play", GameObject.Find("Play").GetComponent<PaperTextButton>().Text);
        Assert.True(GameObject.Find("InfoCarrier").keepOnLoad && GameObject.Find("DebugConsole").keepOnLoad);
        // With no Android link available, the attempt ends in link_error_notConnected.
        Click("Link Android");
        Assert.Equal(StartupScreenStates.link_error_notConnected, StartupManager.State);
    }

    [Fact]
    public void J02ASavedLoginIsTakenUpAndNoOwnershipIsStampedWithoutIt()
    {
        PlayerPrefs.SetString("dd_user_email", "alice");
        PlayerPrefs.SetString("dd_user_valid_01", "hash");
        PlayerPrefs.SetString("dd_user_valid_02", "veri");
        // The platform interface is given an empty ownership list. The asserts then expect no
        // ownership keys, and the SpecialEdition flag that was preset just above to be cleared.
        Steamworks.SteamInterface = new ManagedSteam.Steam(480, 7, new List<ulong>());
        InfoCarrier.GetInfoCarrier().SpecialEdition = true;
        Run(new CheckSavedLoginEvent());
        Assert.True(InfoCarrier.GetInfoCarrier().TestOnline);
        Assert.Equal("alice", InfoCarrier.GetInfoCarrier().username);
        Assert.False(PlayerPrefs.HasKey("dd_user_valid_04") || PlayerPrefs.HasKey("dd_user_valid_06"));
        Assert.False(InfoCarrier.GetInfoCarrier().HasSoundtrack || InfoCarrier.GetInfoCarrier().SpecialEdition);
    }

    [Fact]
    public void J03ALoginWithoutAServerEndsInTheConnectionErrorAndPlayGoesOffline()
    {
        // With no server, the first frame only reaches login_attempt. Ten more frames let the
        // attempt fail into login_error_connection.
        Run(new LoginAttemptEvent("alice", md5.MD5("secret"), false));
        Assert.Equal(StartupScreenStates.login_attempt, StartupManager.State);
        for (int i = 0; i < 10; i++)
        {
            Engine.Frame();
        }
        Assert.Equal(StartupScreenStates.login_error_connection, StartupManager.State);
        // The email is stored even though the login failed.
        Assert.Equal("alice", PlayerPrefs.GetString("dd_user_email"));
        // OK dismisses the error, and Play then starts offline in KingdomScene.
        Click("OK");
        Click("Play");
        Assert.Equal("KingdomScene", Application.loadedLevelName);
    }

    [Fact]
    public void J04LoggingOutClearsTheSavedLogin()
    {
        Run(new SetSavedLoginEvent("alice", "hash", "veri", "edition"));
        Run(new LogoutGameEvent());
        Assert.False(PlayerPrefs.HasKey("dd_user_valid_01") || PlayerPrefs.HasKey("dd_user_valid_02"));
        Assert.Equal(string.Empty, InfoCarrier.GetInfoCarrier().username);
        Assert.Equal(StartupScreenStates.entry, StartupManager.State);
        Assert.Equal("Log in", GameObject.Find("Log in").GetComponent<PaperTextButton>().Text);
    }

    [Fact]
    public void J05TheChosenProfilesSaveGoesToTheKingdom()
    {
        // After Alpha is deleted only Beta is listed, so the profile named with a slash was never
        // kept.
        Run(new CreateProfileEvent("Alpha"), new CreateProfileEvent("Beta"), new CreateProfileEvent("no/slash"));
        Run(new DeleteProfileEvent("Alpha"));
        Assert.Equal(new List<string> { "Beta" }, GameObject.Find("ChooseProfilePanel").GetComponent<StartupChooseProfilePanel>().ProfileList);
        Click("Profile Beta");
        Assert.Equal("Beta", InfoCarrier.GetInfoCarrier().SaveData.ProfileName);
        Assert.Equal("KingdomScene", Application.loadedLevelName);
        Assert.True(MusicManager.GetMusicManager().createNewProfile);
    }

    [Fact]
    public void J05AProfileKeepsItsSaveFieldByField()
    {
        // Each field set here is checked after a save-and-load round trip through FileIO.
        SaveData data = new SaveData();
        data.profileName = "Gamma";
        data.KingdomGold = 250;
        data.kingdomBuilderList.Add(new AddGodToKingdomEvent(typeof(GodTikkiTooki)));
        data.MonsterTrophyValues[typeof(Goblin)] = 3;
        data.DragMode = DragModeEnum.Drag;
        new FileIO().SaveProfile(data);
        SaveData loaded = new FileIO().LoadProfile("Gamma");
        Assert.Equal(250, loaded.KingdomGold);
        Assert.Equal(typeof(GodTikkiTooki), ((AddGodToKingdomEvent)loaded.KingdomBuilderList[0]).godType);
        Assert.Equal(3, loaded.MonsterTrophyValues[typeof(Goblin)]);
        Assert.Equal(DragModeEnum.Drag, loaded.DragMode);
        // Substring(7) drops the seven characters of "Kill a " from the first advisor task's text,
        // leaving "Goblin".
        Assert.Equal("Goblin", loaded.AdvisorTaskArray[0].GetTaskString(false).Substring(7));
        // A profile that was never saved loads as null.
        Assert.Null(new FileIO().LoadProfile("Delta"));
    }

    [Fact]
    public void J06AConnectionErrorSaysSoAndAnOfferedUpdateSetsTheButtonAndItsLink()
    {
        StartupPlayPanel panel = GameObject.Find("PlayPanel").GetComponent<StartupPlayPanel>();
        // Before any update status arrives, the panel shows the connection error text.
        Assert.Equal("Could not connect to the server.", panel.UpdateButtonText);
        // The status text splits at the newline: the first line becomes the button text and the
        // second the URL.
        Run(new UIShowUpdateStatusEvent("Update available\nhttp://127.0.0.1/new"));
        Assert.Equal("http://127.0.0.1/new", panel.UpdateURL);
        Assert.Equal("Update available", GameObject.Find("UpdateButton").GetComponent<PaperTextButton>().Text);
    }

    [Fact]
    public void J07J08NoPlatformMeansTheLinkErrorAndTheWebAlbum()
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        // Console output is captured because, with no platform, the soundtrack request writes an
        // open-url line there.
        Console.SetOut(output);
        Run(new LinkIOSAttemptEvent(), new FindSoundTrackEvent());
        Console.SetOut(console);
        Assert.Equal(StartupScreenStates.link_error_notConnected, StartupManager.State);
        Assert.Contains("open-url: https://composer-music.example/album/original-soundtrack", output.ToString());
    }

    [Fact]
    public void J09VolumesAreSetAndWrittenWhenTheSettingsClose()
    {
        Run(new UIOpenSettingsPanel());
        Click("Volume");
        Click("Music volume:50%");
        Click("Effects volume:0%");
        Click("Selector opacity:50%");
        Click("SettingsBack");
        Assert.Equal(0.75f, AudioListener.volume);
        Assert.Equal(0f, SoundManager.GetSoundManager().EffectsVolume);
        // The music volume chosen in the settings is written under VolumeMusic when the panel
        // closes.
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("VolumeMusic"));
        Assert.Null(GameObject.Find("SettingsPanel"));
        // Saving and then booting again simulates a restart, and the loaded volumes must match.
        PlayerPrefs.Save();
        Boot();
        Assert.Equal(0.75f, InfoCarrier.GetInfoCarrier().VolumeMaster);
        Assert.Equal(0.5f, MusicManager.GetMusicManager().Volume);
        Assert.Equal(0.5f, InfoCarrier.GetInfoCarrier().SelectorOpacity);
    }

    [Fact]
    public void J10TheWindowScaleComesBackAndTheFilterTakesEffect()
    {
        Run(new ScreenScaleEvent(2f), new FilterModeSetEvent(FilterModeEnum.Point));
        Assert.True(RenderManager.GetFullSceneRender());
        PlayerPrefs.Save();
        Screen.SetResolution(800, 600, false);
        Boot();
        // 1600 is the 800-pixel width times the saved multiplier of 2.
        Assert.Equal(1600, Screen.width);
        Run(new FullscreenToggleEvent());
        Assert.True(Screen.fullScreen);
        // Switching to fullscreen sets the stored multiplier to 0.
        Assert.Equal(0f, PlayerPrefs.GetFloat("resMultiplier"));
    }

    [Fact]
    public void J11ControlModesGoToTheKingdomsSaveAndComeBackAfterARestart()
    {
        Run(new ToggleSelectionModeEvent(), new ToggleDragModeEvent(DragModeEnum.Drag), new ToggleInvertButtonEvent(EnemySelectEnum.Inverted),
            new ToggleDeselectOnMoveEvent(DeselectOnMoveEnum.Deselect), new SetRadialMenuEnabledEvent(RadialModeEnum.Disabled), new FilterModeSetEvent(FilterModeEnum.Bilinear));
        Run(new CreateProfileEvent("Modes"));
        EnterKingdom();
        Run(new SaveKingdomEvent("Modes", typeof(SaveKingdomEvent)));
        Boot();
        // After the restart the carrier still holds DragModeEnum.Reset, so the modes come back
        // only from the kingdom save that EnterKingdom loads.
        Assert.Equal(DragModeEnum.Reset, InfoCarrier.GetInfoCarrier().DragSelectMode);
        EnterKingdom();
        InfoCarrier carrier = InfoCarrier.GetInfoCarrier();
        Assert.Equal(SelectModeEnum.Classic, carrier.AttackSelectMode);
        Assert.Equal(DragModeEnum.Drag, carrier.DragSelectMode);
        Assert.Equal(EnemySelectEnum.Inverted, carrier.EnemySelectButton);
        Assert.Equal(DeselectOnMoveEnum.Deselect, carrier.DeselectOnMoveMode);
        Assert.Equal(RadialModeEnum.Disabled, carrier.RadialMenuMode);
        Assert.Equal(FilterModeEnum.Bilinear, carrier.FilterMode);
    }

    // The chosen profile loads KingdomScene as the Player builds it: a camera and its root manager.
    static void EnterKingdom()
    {
        // The loader stands in for the scene contents and runs when the profile load switches
        // scenes.
        Engine.sceneLoader = name =>
        {
            new GameObject("Main Camera").AddComponent<Camera>();
            new GameObject("KingdomManager").AddComponent<KingdomManager>();
        };
        Run(new LoadProfileEvent("Modes"));
        // Thirty frames give the scene switch and KingdomManager time to apply the save.
        for (int i = 0; i < 30; i++)
        {
            Engine.Frame();
        }
    }

    [Fact]
    public void J12LinksLeaveFullscreenScenesLoadBehindTheLoadingPanelAndQuitEnds()
    {
        Screen.SetResolution(800, 600, true);
        Run(new UIOpenExternalLinkEvent("http://127.0.0.1/"));
        // Leaving fullscreen for the link takes one more frame.
        Engine.Frame();
        Assert.False(Screen.fullScreen);
        // Both switches are queued for the same frame. Only KingdomScene loads and the loading
        // panel is gone, so the second request has no effect.
        EventManager.AddEvent(new SwitchSceneEvent("KingdomScene"));
        EventManager.AddEvent(new SwitchSceneEvent("UpsellScene"));
        Engine.Frame();
        Assert.Equal("KingdomScene", Application.loadedLevelName);
        Assert.Null(GameObject.Find("LoadingPanel"));
        // Booting again returns to the startup scene before the quit event.
        Boot();
        Run(new QuitGameEvent());
        Assert.True(Engine.quitRequested);
    }
}
