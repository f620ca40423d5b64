using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

// The game server stand-in, started once for the daily tests on a port of their own.
public sealed class DailyServer : IDisposable
{
    // A port free at the start, so test runs side by side don't meet.
    public static readonly int port = FreePort();
    public static readonly string address = "http://127.0.0.1:" + port;
    readonly Process process;

    public DailyServer()
    {
        string dll = Path.Combine(AppContext.BaseDirectory, "GameServer.dll");
        // Runs GameServer.dll from the test output folder with dotnet. Output is redirected so the
        // line below can wait on it.
        process = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" --port " + port) { RedirectStandardOutput = true });
        // Waits for the server's first line of output before any test sends a request. Returns
        // null if the process exits first.
        process.StandardOutput.ReadLine();
    }

    public void Dispose()
    {
        // The server is started once per test class, so it is killed only when the whole class is
        // done.
        process.Kill();
    }

    static int FreePort()
    {
        // Port 0 asks the system for any free port. Stop releases it so the server can bind the
        // same number.
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        int free = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return free;
    }
}

/// <summary>
/// IClassFixture shares one DailyServer across the class. Dispose below runs after each test.
/// </summary>
public class DailyTests : IClassFixture<DailyServer>, IDisposable
{
    /// <summary>
    /// year * 10000 + month * 100 + day, so the digits read year, month, day. Compared with the
    /// panel's RandomSeed and passed to ChooseDailyPrepTypes.
    /// </summary>
    readonly int seed = DateTime.Today.Year * 10000 + DateTime.Today.Month * 100 + DateTime.Today.Day;
    StartupPlayPanel playPanel;

    // The startup scene as the Player builds it, the server named by GAME_SERVER and a player of this test's own.
    public DailyTests()
    {
        // The variable is process-wide. Dispose clears it so tests outside this class don't reach
        // the server.
        Environment.SetEnvironmentVariable("GAME_SERVER", DailyServer.address);
        PlayerPrefs.Reset();
        // A new id under this key for each test, so the runs and names the server keeps for one
        // player never carry into another test.
        PlayerPrefs.SetString("dd_user_steamID", Guid.NewGuid().ToString("N"));
        LoadStartup();
    }

    // Nothing kept from other tests (their InfoCarrier, or a scene loader that builds the kingdom, which the daily
    // handler would then take for the current scene).
    void LoadStartup()
    {
        foreach (GameObject go in Engine.objects.ToArray())
        {
            go.keepOnLoad = false;
        }
        Engine.sceneLoader = null;
        Engine.LoadNow("StartupScene");
        new GameObject("InfoCarrier").AddComponent<InfoCarrier>();
        playPanel = new GameObject("PlayPanel").AddComponent<StartupPlayPanel>();
        new GameObject("ChooseProfilePanel").AddComponent<StartupChooseProfilePanel>();
        new GameObject("DeleteProfilePanel").AddComponent<StartupDeleteProfilePanel>();
        new GameObject("StartupManager").AddComponent<StartupManager>();
        // One frame so the new components have started before any event is raised.
        Engine.Frame();
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("GAME_SERVER", null);
    }

    // Runs frames, giving the server time to answer, until the condition holds.
    static void RunUntil(Func<bool> _done)
    {
        // At most 3000 frames with 2 ms sleeps, about six seconds plus frame time. The assert then
        // fails if the condition still does not hold.
        for (int i = 0; i < 3000 && !_done(); i++)
        {
            Engine.Frame();
            Thread.Sleep(2);
        }
        Assert.True(_done());
    }

    // Every text shown under the object, in hierarchy order.
    static string Texts(Component _root)
    {
        // Joined with "|" so one assert can match a run of texts, such as "Current|1|Best|1".
        return string.Join("|", Array.ConvertAll(_root.GetComponentsInChildren<TextMeshBase>(), t => t.Text));
    }

    // The daily prep panel with today's choices, after the server's answer.
    DailyPreparationPanel OpenDaily()
    {
        EventManager.AddEvent(new CheckDailyRunEvent(false, false));
        RunUntil(() => playPanel.CanPlay);
        // Uses the seed the panel got from the server for today.
        EventManager.AddEvent(new DailyRunEvent(playPanel.RandomSeed, false));
        Engine.Frame();
        return StartupManager.dailyPreparationPanel;
    }

    // Picks the second preparation of the first pool and starts the daily, as far as GameplayScene; then the score
    // screen's root with its buttons and handlers.
    void PlayDaily(string _name)
    {
        DailyPreparationPanel panel = OpenDaily();
        EventManager.AddEvent(new SetLeaderboardNameEvent(_name));
        // The name must be accepted before the daily can start.
        RunUntil(() => Texts(panel).Contains("Name Set!"));
        DailyPreparationPool pool = panel.GetComponentsInChildren<DailyPreparationPool>()[0];
        // The slot type is built with Activator, so it needs a parameterless constructor.
        EventManager.AddEvent(new ClickDailyPrepEvent(1, (BuildingSlot)Activator.CreateInstance(pool.GetButtons()[1].slotType), pool));
        EventManager.AddEvent(new StartDailyEvent());
        RunUntil(() => Engine.sceneName == "GameplayScene");
        // The GameplayScene load leaves no event manager here. The daily handlers and score-screen
        // widgets they update are set up by hand.
        new GameObject("EventManager").AddComponent<EventManager>();
        EventManager.AddHandler(new DailyRunHandler());
        EventManager.AddHandler(new DailyLeaderboardHandler());
        ScoreScreenManager.ContinueButton = PaperTextButton.CreateNew(4f, 1f, "Upload");
        ScoreScreenManager.RestartButton = PaperTextButton.CreateNew(4f, 1f, "Restart");
        ScoreScreenManager.WeekdayLeaderboardPanel = DailyLeaderboardWeekdayPanel.CreateNew();
    }

    [Fact]
    public void J30_TheTownCriersStartButtonShowsTheStatsTheServerHolds()
    {
        // A random six-character suffix keeps names unique on the shared server.
        PlayDaily("Ed" + Guid.NewGuid().ToString("N").Substring(0, 6));
        EventManager.AddEvent(new EndDailyEvent(true, 10, 1, 2));
        // Restart turning into "Leaderboard" marks the uploaded result.
        RunUntil(() => ScoreScreenManager.RestartButton.Text == "Leaderboard");
        new GameObject("KingdomManager").AddComponent<KingdomManager>();
        BuildingPanel_DailyRun panel = BuildingPanel_DailyRun.CreateNew();
        EventManager.AddEvent(new CheckDailyRunEvent(false, true));
        EventManager.AddEvent(new CheckDailyStatsEvent());
        RunUntil(() => Texts(panel).Contains("Dedication bonus"));
        // The stats after exactly one won daily: streak 1, best 1, one start, one win, 100%.
        Assert.Contains("Current|1|Best|1|Starts|1|Wins|1|Win %|100%", Texts(panel));
    }

    [Fact]
    public void AfterTodaysRunThePlayPanelRefusesTheDailyAndANameIsRefusedWhenInvalidOrTaken()
    {
        string name = "Fay" + Guid.NewGuid().ToString("N").Substring(0, 6);
        PlayDaily(name);
        // Same player id, since the constructor doesn't rerun, so the server already holds today's
        // run.
        LoadStartup();
        EventManager.AddEvent(new CheckDailyRunEvent(false, false));
        // Today's seed is known but the daily is refused.
        RunUntil(() => playPanel.RandomSeed == seed && !playPanel.CanPlay);
        DailyPreparationPanel panel = StartupManager.dailyPreparationPanel;
        // Only one frame is run before the assert, so "a/b" must be refused without waiting on the
        // server.
        EventManager.AddEvent(new SetLeaderboardNameEvent("a/b"));
        Engine.Frame();
        Assert.Contains("Invalid Name. Please enter something else.", Texts(panel));
        // Under a new id the same name belongs to another player, so the server refuses it as
        // taken.
        PlayerPrefs.SetString("dd_user_steamID", Guid.NewGuid().ToString("N"));
        EventManager.AddEvent(new SetLeaderboardNameEvent(name));
        RunUntil(() => Texts(panel).Contains("Could not set name. Please try again."));
    }

    [Fact]
    public void WithoutTheServerEachStepShowsItsConnectionError()
    {
        // Cleared before any request, so every step below fails to reach a server.
        Environment.SetEnvironmentVariable("GAME_SERVER", null);
        EventManager.AddEvent(new CheckDailyRunEvent(false, false));
        RunUntil(() => playPanel.RandomSeed == -150);
        DailyPreparationPanel panel = StartupManager.dailyPreparationPanel;
        panel.SetPreparationChoices(DailyRunHandler.ChooseDailyPrepTypes(seed));
        EventManager.AddEvent(new StartDailyEvent());
        RunUntil(() => Texts(panel).Contains("Error contacting server, please try again."));
        EventManager.AddHandler(new DailyLeaderboardHandler());
        ScoreScreenManager.ContinueButton = PaperTextButton.CreateNew(4f, 1f, "Upload");
        ScoreScreenManager.RestartButton = PaperTextButton.CreateNew(4f, 1f, "Restart");
        ScoreScreenManager.DailyLeaderboardPanel = DailyLeaderboardOverallPanel.CreateNew();
        EventManager.AddEvent(new EndDailyEvent(true, 1, 1, 1));
        EventManager.AddEvent(new ShowLeaderboardEvent(false, true, true));
        RunUntil(() => ScoreScreenManager.RestartButton.Text == "Error");
        // The failed upload leaves Continue unchanged.
        Assert.Equal("Upload", ScoreScreenManager.ContinueButton.Text);
        Assert.Contains("The leaderboard could not be reached.", Texts(GameObject.Find("Leaderboard Error Panel").transform));
    }

    [Fact]
    public void J31_TheSeededPrepPanelListsTheSeedsChoicesAndSetsTheLeaderboardName()
    {
        DailyPreparationPanel panel = OpenDaily();
        System.Collections.Generic.List<Type> choices = DailyRunHandler.ChooseDailyPrepTypes(seed);
        DailyPreparationPool[] pools = panel.GetComponentsInChildren<DailyPreparationPool>();
        Type shown = pools[3].GetButtons()[2].slotType;
        // Three choices per pool in order: pool 3, button 2 is choice 3 * 3 + 2 = 11. Inventory
        // items show as a LockerSlot button.
        Assert.Equal(typeof(InventoryItem).IsAssignableFrom(choices[11]) ? typeof(LockerSlot) : choices[11], shown);
        Assert.Contains("Please provide a name for your leaderboard entries", Texts(panel));
        // Spaces around the name still give "Name Set!".
        EventManager.AddEvent(new SetLeaderboardNameEvent(" Ann" + Guid.NewGuid().ToString("N").Substring(0, 6) + " "));
        RunUntil(() => Texts(panel).Contains("Name Set!"));
    }

    [Fact]
    public void J32_StartingTheDailyRequestsGameplayWithTheDailysPools()
    {
        PlayDaily("Bo" + Guid.NewGuid().ToString("N").Substring(0, 6));
        InfoCarrier carrier = InfoCarrier.GetInfoCarrier();
        Assert.Equal(DailyRunHandler.dailyShopNumber, carrier.ShopCount);
        Assert.Equal(DailyRunHandler.dailyGoldAllowance, carrier.GoldAllowance);
        // The one preparation clicked in PlayDaily.
        Assert.Single(carrier.Preparations);
        Assert.Equal(DailyRunHandler.dailyGodTypes.Length, carrier.GodTypes.Count);
        Assert.Equal(DateTime.Today, carrier.DailyDate);
    }

    [Fact]
    public void J33_AnUploadedResultTurnsTheScoreScreenButtonsToContinueAndLeaderboard()
    {
        PlayDaily("Cy" + Guid.NewGuid().ToString("N").Substring(0, 6));
        EventManager.AddEvent(new EndDailyEvent(true, 120, 7, 33));
        RunUntil(() => ScoreScreenManager.RestartButton.Text == "Leaderboard");
        Assert.Equal("Continue", ScoreScreenManager.ContinueButton.Text);
        Assert.True(ScoreScreenManager.ContinueButton.ButtonEnabled);
        // Started from the start screen, no profile is loaded: Continue goes back there.
        EventManager.AddHandler(new SystemHandler());
        EventManager.AddHandler(new ScoreHandler(new ScoreData()));
        EventManager.AddEvent(new LeaveScoreScreenEvent());
        RunUntil(() => Engine.sceneName == "StartupScene");
    }

    [Fact]
    public void J34_TheDayBoardListsTheServersRunsSortedByTheChosenColumn()
    {
        string name = "Di" + Guid.NewGuid().ToString("N").Substring(0, 6);
        PlayDaily(name);
        // The large second value puts this run first when sorted by XP.
        EventManager.AddEvent(new EndDailyEvent(false, 999999, 7, 33));
        RunUntil(() => ScoreScreenManager.RestartButton.Text == "Leaderboard");
        EventManager.AddEvent(new ShowLeaderboardEvent(false, false, true));
        EventManager.AddEvent(new SortLeaderboardEvent(DailyLeaderboardHandler.xpColumnName));
        DailyLeaderboardWeekdayPanel board = ScoreScreenManager.WeekdayLeaderboardPanel;
        RunUntil(() => Texts(board.GetComponentsInChildren<WeekdayLeaderboardEntry>()[0]).StartsWith("1|"));
        // The row shows the three numbers as 33, 999999, 7, not in the event's order 999999, 7,
        // 33.
        Assert.StartsWith("1|" + name + "|33|999999|7|", Texts(board.GetComponentsInChildren<WeekdayLeaderboardEntry>()[0]));
        Assert.Equal(DailyLeaderboardHandler.xpColumnName, board.sortColumn);
        // the day before
        Array.Find(board.GetComponentsInChildren<PaperTextButton>(), b => b.name == "<").FireEvent(InputEventType.MouseRelease);
        // The weekday name follows the current culture, as the board's title does here.
        RunUntil(() => Texts(board).StartsWith(DateTime.Today.AddDays(-1).ToString("dddd") + "|"));
        // The first row stays hidden when that day lists no run.
        Assert.False(board.GetComponentsInChildren<WeekdayLeaderboardEntry>()[0].Visible);
    }
}
