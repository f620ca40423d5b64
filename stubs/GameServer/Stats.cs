// Plain stand-in of the game's web server (see README): the play statistics the game uploads.
using System;
using System.Collections.Generic;

static class Stats
{
    // Every upload so far, by profile: the counters added up and the actions in arrival order.
    static readonly Dictionary<string, Dictionary<string, int>> counters = new Dictionary<string, Dictionary<string, int>>();
    static readonly Dictionary<string, List<string>> actions = new Dictionary<string, List<string>>();

    // `stats` holds "code|subcode=count" lines, `actions` "runGuid|action|info" lines; each upload is printed.
    [Endpoint("stats.php")]
    static string Upload(Dictionary<string, string> form)
    {
        string profile = form.GetValueOrDefault("profile", string.Empty);
        Dictionary<string, int> mine = counters.TryGetValue(profile, out var c) ? c : counters[profile] = new Dictionary<string, int>();
        foreach (string line in form.GetValueOrDefault("stats", string.Empty).Split('\n', StringSplitOptions.RemoveEmptyEntries))
        {
            int at = line.LastIndexOf('=');
            mine[line.Substring(0, at)] = mine.GetValueOrDefault(line.Substring(0, at)) + int.Parse(line.Substring(at + 1));
        }
        List<string> done = actions.TryGetValue(profile, out var a) ? a : actions[profile] = new List<string>();
        done.AddRange(form.GetValueOrDefault("actions", string.Empty).Split('\n', StringSplitOptions.RemoveEmptyEntries));
        Console.WriteLine("game-server: stats of '" + profile + "': " + string.Join(", ", mine) + "; " + done.Count + " actions");
        return "ok";
    }
}
