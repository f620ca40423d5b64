/// <summary>
/// Named sets of random types that Recipe.Set can switch to seeded draws.
/// </summary>
public static class Recipes
{
    public static readonly RandomType[] ALL_PLACEMENTS_SEEDED = new RandomType[] {
        RandomType.Random,
        RandomType.EnemyChoice,
        RandomType.EnemyPlacement,
        RandomType.GlyphPlacement,
        RandomType.GoldPickupAmount
    };

    public static readonly RandomType[] SEEDED_DAILY_CHOICES = new RandomType[] {
        RandomType.DailyDungeonChoice,
        RandomType.DailyRaceChoice,
        RandomType.DailyClassChoice,
        RandomType.DailyPrepChoice
    };
}
