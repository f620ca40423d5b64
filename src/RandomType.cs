/// <summary>
/// The purpose a random number is drawn for; Recipe keeps a separate seeded stream for each type
/// it is told to seed.
/// </summary>
public enum RandomType
{
    Random,
    EnemyChoice,
    EnemyPlacement,
    GlyphPlacement,
    GoldPickupAmount,
    DailyDungeonChoice,
    DailyRaceChoice,
    DailyClassChoice,
    DailyPrepChoice
}
