/// <summary>
/// Hides vampires that are away from the player. After any enemy death, and after a VampireBoss
/// blinks, ConcealVamps scans every cell of that enemy's level. Each Vampire, VampireBoss or
/// ViciousVampireBoss with RevealLevel 2 that is more than one cell from the player is partially
/// concealed, and a conceal animation is queued for it.
/// </summary>
public class VampireCryptHandler : GameEventHandler
{
    public VampireCryptHandler()
        : base(5)
    {
        typeList.Add(typeof(EnemyDeathEvent));
        typeList.Add(typeof(EnemyBlinkEvent));
    }

    void ConcealVamps(GridLevel grid)
    {
        if (grid.IsMainDungeon)
        {
            for (int i = 0; i < grid.xBlocks; i++)
            {
                for (int j = 0; j < grid.yBlocks; j++)
                {
                    EnemyBase enemy = grid.GetEnemy(i, j);
                    if (enemy != null)
                    {
                        // Types must match exactly, so subclasses of these three types are not
                        // concealed.
                        if (enemy.GetType() == typeof(Vampire) || enemy.GetType() == typeof(VampireBoss) || enemy.GetType() == typeof(ViciousVampireBoss))
                        {
                            PlayerObject player = GameManager.player;
                            // Vampires within one step on both axes stay visible. With the player
                            // at (5,5), a vampire at (6,6) stays visible, while one at (7,5) is
                            // concealed.
                            if (System.Math.Abs(player.GridPosX - i) >= 2 || System.Math.Abs(player.GridPosY - j) >= 2)
                            {
                                if (grid.terrain[i, j].RevealLevel == 2)
                                {
                                    grid.PartiallyConcealGrid(i, j);
                                    EventManager.AddEvent(new AnimConcealEvent(new GridPos(i, j), 0.01f));
                                }
                            }
                        }
                    }

                }
            }
        }
    }


    public virtual void ProcessGameEvent(EnemyDeathEvent _event)
    {
        GridLevel grid = _event.enemy.ParentLevel;
        ConcealVamps(grid);
    }

    public virtual void ProcessGameEvent(EnemyBlinkEvent _event)
    {
        if (_event.enemy.GetType() == typeof(VampireBoss))
        {
            GridLevel grid = _event.enemy.ParentLevel;
            ConcealVamps(grid);
        }
    }
}
