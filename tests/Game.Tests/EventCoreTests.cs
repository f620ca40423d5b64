/*
 * Checks that event handlers sort by ascending priority, and which event constructors mark an
 * event for replay storage.
 */
using System.Collections.Generic;
using Xunit;

public class EventCoreTests
{
    [Fact]
    public void HandlersSortByAscendingPriority()
    {
        var handlers = new List<GameEventHandler> { new ClassAssassinHandler(), new GameEventHandler(20), new GameEventHandler() };
        handlers.Sort();
        // The default handler and the assassin handler must account for 0 and 15, both placed
        // below the explicit 20.
        Assert.Equal(new[] { 0, 15, 20 }, handlers.ConvertAll(h => h.Priority));
    }

    [Fact]
    public void EventsAreStoredForReplayUnlessTheirConstructorSaysNot()
    {
        Assert.True(new VetoClearEvent().storeEvent);
        Assert.False(new VetoClearEvent(2).storeEvent);
        Assert.False(new VetoClearEvent().simulated);
    }
}
