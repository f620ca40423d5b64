/*
 * Drives the static EventManager through a logging handler to check queue order, priority order,
 * which overload an event reaches, simulated dispatch and removal during dispatch. Queued events
 * wait for Engine.Frame, and each event visits every matching handler in ascending priority before
 * the next event starts. The event and game managers are static, so parallel tests would share one
 * queue and one set of handlers; the assembly therefore runs tests one at a time, and a module
 * initializer points prefs at a new folder for each run.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Records what the event manager hands it; the overloads show which one dispatch picks.
public class RecordingHandler : GameEventHandler
{
    public readonly List<string> log;
    public readonly string name;
    /// <summary>
    /// Raised from the next veto call and then cleared, so the raised event cannot trigger itself
    /// again.
    /// </summary>
    public GameEvent raiseOnVeto;
    /// <summary>
    /// Never cleared, so every later veto call asks for the same removal again.
    /// </summary>
    public GameEventHandler removeOnVeto;

    public RecordingHandler(string _name, int _priority, List<string> _log) : base(_priority)
    {
        name = _name;
        log = _log;
        // A type must be in typeList to reach this handler at all; DailyRunEvent has no overload
        // of its own and falls to the GameEvent one.
        typeList.Add(typeof(VetoClearEvent));
        typeList.Add(typeof(DailyRunEvent));
        // Only types in simulatedTypeList reach ProcessSimulatedGameEvent; VetoClearEvent is not
        // listed, so a simulated veto reaches nothing here.
        simulatedTypeList.Add(typeof(DailyRunEvent));
    }

    public virtual void ProcessGameEvent(VetoClearEvent _event)
    {
        log.Add(name + ":veto" + _event.vetoIndex);
        if (raiseOnVeto != null)
        {
            EventManager.AddEvent(raiseOnVeto);
            raiseOnVeto = null;
        }
        if (removeOnVeto != null)
        {
            EventManager.RemoveHandler(removeOnVeto);
        }
    }

    public override void ProcessGameEvent(GameEvent _event)
    {
        log.Add(name + ":any");
    }

    public virtual void ProcessSimulatedGameEvent(DailyRunEvent _event)
    {
        log.Add(name + ":simulated" + _event.seed);
    }
}

public class EventManagerTests
{
    readonly List<string> log = new List<string>();

    public EventManagerTests()
    {
        // xUnit builds a new class instance for each test, so each test starts by adding a fresh
        // EventManager component.
        new GameObject("EventManager").AddComponent<EventManager>();
    }

    [Fact]
    public void DispatchGoesByPriorityToTheOverloadForTheEventsOwnType()
    {
        EventManager.AddHandler(new RecordingHandler("late", 20, log));
        EventManager.AddHandler(new RecordingHandler("early", 1, log));
        EventManager.AddEvent(new VetoClearEvent(3));
        EventManager.AddEvent(new DailyRunEvent(7, false));
        Assert.Empty(log);
        Engine.Frame();
        // Both handlers see the veto before either sees the daily run, and "early" (priority 1)
        // comes before "late" (20) for each event.
        Assert.Equal(new[] { "early:veto3", "late:veto3", "early:any", "late:any" }, log);
    }

    [Fact]
    public void EventsRaisedDuringDispatchRunRightAfterTheirCauseAndTheEndOfQueueComesLast()
    {
        RecordingHandler handler = new RecordingHandler("h", 0, log);
        handler.raiseOnVeto = new VetoClearEvent(2);
        EventManager.AddHandler(handler);
        EventManager.AddEventAtEndOfQueue(new VetoClearEvent(9));
        EventManager.AddEvent(new VetoClearEvent(1));
        EventManager.AddEvent(new VetoClearEvent(3));
        // The end-of-queue event counts as unprocessed along with the two normal ones; the event
        // raised during dispatch does not exist yet.
        Assert.Equal(3, EventManager.GetUnProcessessedEventsByType<VetoClearEvent>().Count);
        Engine.Frame();
        // Veto 2, raised while veto 1 is being handled, runs before veto 3, which was already
        // waiting; veto 9 runs last although it was added first.
        Assert.Equal(new[] { "h:veto1", "h:veto2", "h:veto3", "h:veto9" }, log);
        Assert.Empty(EventManager.GetUnProcessessedEventsByType<VetoClearEvent>());
    }

    [Fact]
    public void SimulatedEventsReachOnlySimulatedHandlersAtOnce()
    {
        EventManager.AddHandler(new RecordingHandler("h", 0, log));
        DailyRunEvent simulated = new DailyRunEvent(5, false);
        EventManager.AddSimulatedEvent(simulated);
        // AddSimulatedEvent marks the event and dispatches it at once, without waiting for a
        // frame.
        Assert.True(simulated.simulated);
        Assert.Equal(new[] { "h:simulated5" }, log);
        EventManager.AddSimulatedEvent(new VetoClearEvent(1));
        Engine.Frame();
        // The simulated veto was neither handled nor queued, so the frame adds nothing to the log.
        Assert.Single(log);
    }

    [Fact]
    public void ARemovedHandlerGetsNoFurtherEventsAndIsNoLongerFound()
    {
        RecordingHandler first = new RecordingHandler("first", 0, log);
        RecordingHandler second = new RecordingHandler("second", 5, log);
        first.removeOnVeto = second;
        EventManager.AddHandler(first);
        EventManager.AddHandler(second);
        Assert.Same(first, EventManager.GetHandlerByType(typeof(RecordingHandler)));
        EventManager.AddEvent(new VetoClearEvent(1));
        Engine.Frame();
        // first (priority 0) removes second during its veto call, so second, which was due next,
        // never hears the event.
        Assert.Equal(new[] { "first:veto1" }, log);
        EventManager.RemoveHandler(first);
        // second was already removed, so removing first leaves no RecordingHandler registered.
        Assert.False(EventManager.HandlerExists<RecordingHandler>());
    }
}

// Each test run keeps its PlayerPrefs and profiles in a fresh folder of its own.
static class TestRun
{
    /// <summary>
    /// A module initializer runs once when the assembly loads, before any test reads prefs.
    /// </summary>
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void FreshPrefs()
    {
        // "N" formats the GUID as 32 hex digits without hyphens, giving a folder name under the
        // temp path that is unique to this run.
        string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-" + System.Guid.NewGuid().ToString("N"));
        System.Environment.SetEnvironmentVariable("UNITY_PREFS_DIR", folder);
    }
}
