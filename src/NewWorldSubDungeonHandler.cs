/// <summary>
/// Watches for three trolls lined up in a row: the grid is learned from a WorldTroll01 spawn, and
/// after each retreat, knockback, swap or blink it checks whether WorldTroll01, 02 and 03 stand at
/// (6, 8), (7, 8) and (8, 8). When they do, it queues glyph reveals on those cells, a FloorAddEvent
/// at (7, 5) and quiet removal of all three trolls.
/// </summary>
public class NewWorldSubDungeonHandler : GameEventHandler
{
    private int messageCount;
    private GridLevel dungeon;
    //************************
    //Con
    public NewWorldSubDungeonHandler() : base(HandlerManager.Layer.Game)
    {
        typeList.Add(typeof(EnemySpawnEvent));
        typeList.Add(typeof(EnemyRetreatEvent));
        typeList.Add(typeof(EnemyKnockBackEvent));
        typeList.Add(typeof(PlayerSwapSuccessEvent));
        typeList.Add(typeof(EnemyBlinkEvent));

        messageCount = 0;
    }
    //************************
    //Functions
    public void GridFillCheck()
    {
        // Called after every retreat, knockback, swap and blink. Does nothing until dungeon is set
        // by a WorldTroll01 spawn. IsEnemy guards each GetEnemy.
        if(dungeon == null)
            return;
        // The checks are nested, so each later cell is inspected only once the earlier one holds
        // the right exact type; any mismatch leaves the grid untouched.
        if(dungeon.IsEnemy(6, 8) && dungeon.GetEnemy(6, 8).GetType() == typeof(WorldTroll01))
        {
            if(dungeon.IsEnemy(7, 8) && dungeon.GetEnemy(7, 8).GetType() == typeof(WorldTroll02))
            {
                if(dungeon.IsEnemy(8, 8) && dungeon.GetEnemy(8, 8).GetType() == typeof(WorldTroll03))
                {
                    EventManager.AddEvent(new AnimRevealGlyphEvent(new GridPos(6, 8)));
                    EventManager.AddEvent(new AnimRevealGlyphEvent(new GridPos(7, 8)));
                    EventManager.AddEvent(new AnimRevealGlyphEvent(new GridPos(8, 8)));
                    EventManager.AddEvent(new FloorAddEvent(new GridPos(7, 5)));
                    // The trolls' removal is queued after the reward, which empties the three
                    // cells for later checks.
                    EventManager.AddEvent(new EnemyQuietRemoveEvent(dungeon.GetEnemy(6, 8)));
                    EventManager.AddEvent(new EnemyQuietRemoveEvent(dungeon.GetEnemy(7, 8)));
                    EventManager.AddEvent(new EnemyQuietRemoveEvent(dungeon.GetEnemy(8, 8)));
                }
            }
        }
    }
    public virtual void ProcessGameEvent(EnemySpawnEvent _event)
    {
        if(_event.enemyType == typeof(WorldTroll01))
        {
            // Takes the spawn's own level rather than the current grid; a later WorldTroll01 spawn
            // replaces it.
            dungeon = _event.parentLevel;
        }

    }
    public virtual void ProcessGameEvent(EnemyRetreatEvent _event)
    {
        GridFillCheck();
    }
    public virtual void ProcessGameEvent(EnemyKnockBackEvent _event)
    {
        GridFillCheck();
    }
    public virtual void ProcessGameEvent(PlayerSwapSuccessEvent _event)
    {
        GridFillCheck();
    }
    public virtual void ProcessGameEvent(EnemyBlinkEvent _event)
    {
        GridFillCheck();
    }
    //************************
}
