// Plain stand-in of the game's web server (see README): DailySeed.php, the seed of the day's daily run.
using System;
using System.Collections.Generic;

static class DailySeed
{
    // The same seed all day for everyone: the date as yyyyMMdd.
    public static int Of(DateTime day)
    {
        return day.Year * 10000 + day.Month * 100 + day.Day;
    }

    [Endpoint("DailySeed.php")]
    public static string Today(Dictionary<string, string> form)
    {
        return Of(DateTime.Today).ToString();
    }
}
