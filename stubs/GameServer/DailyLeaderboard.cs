// Plain stand-in of the game's web server (see README): DailyLeaderboard.php, the daily runs, names, streaks and
// boards, kept in memory. Players and runs are field tables named as the replies name them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

static class DailyLeaderboard
{
    const int pageSize = 10;
    static readonly Dictionary<string, Dictionary<string, string>> players = new Dictionary<string, Dictionary<string, string>>();
    static readonly List<Dictionary<string, string>> runs = new List<Dictionary<string, string>>();

    // The md5 hex the game compares its replies with.
    public static string Token(string text)
    {
        return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
    }

    [Endpoint("DailyLeaderboard.php")]
    public static string Action(Dictionary<string, string> form)
    {
        string key = PlayerKey(form);
        if (key == null)
        {
            return Token("invalid");
        }
        players.TryGetValue(key, out Dictionary<string, string> me);
        DateTime today = DateTime.Today;
        Dictionary<string, string> todays = runs.LastOrDefault(r => r["key"] == key && r["day"] == Day(today));
        switch (Get(form, "action"))
        {
            case "CanPlay":
                string result = todays != null ? "hasplayed" : me == null || me["name_leaderboard"] == string.Empty ? "needsname" : "true";
                // A streak lasts while the last daily was today or yesterday, as StartRun counts it.
                bool streak = me != null && (me["last_played"] == Day(today) || me["last_played"] == Day(today.AddDays(-1)));
                return "num_streak_attempt:" + (streak ? me["num_streak_attempt"] : "0") + "\ncurrent_date:" + Day(today) + "\nresult:" + Token(result);
            case "SetName":
                string name = Get(form, "name").Trim();
                if (name == string.Empty || players.Any(p => p.Key != key && p.Value["name_leaderboard"] == name))
                {
                    return Token("invalid");
                }
                Player(key, form)["name_leaderboard"] = name;
                return Token("Success");
            case "StartRun":
                // A retry of the run already started (same authID) is answered as its first try.
                if (todays != null)
                {
                    return todays["authID"] == Get(form, "authID") && todays["ended"] == "0" ? Token("Success") : Token("hasplayed");
                }
                me = Player(key, form);
                bool yesterday = me["last_played"] == Day(today.AddDays(-1));
                me["num_streak_attempt"] = (yesterday ? int.Parse(me["num_streak_attempt"]) + 1 : 1).ToString();
                me["num_streak"] = yesterday ? me["num_streak"] : "0";
                me["num_attempted"] = (int.Parse(me["num_attempted"]) + 1).ToString();
                me["last_played"] = Day(today);
                runs.Add(new Dictionary<string, string> {
                    ["key"] = key, ["day"] = Day(today), ["seed"] = DailySeed.Of(today).ToString(), ["preparations"] = Get(form, "preps"),
                    ["authID"] = Get(form, "authID"), ["started"] = DateTime.Now.Ticks.ToString(), ["ended"] = "0",
                    ["victory"] = "0", ["time_diff"] = "-1", ["num_xp"] = "0", ["num_damage"] = "0", ["num_piety"] = "0" });
                return Token("Success");
            case "EndRun":
                if (todays == null || todays["ended"] == "1" || todays["seed"] != Get(form, "seed"))
                {
                    return Token("invalid");
                }
                bool victory = Get(form, "outcome") == Token("VICTORY_TOKEN_PLACEHOLDER");
                todays["ended"] = "1";
                todays["victory"] = victory ? "1" : "0";
                todays["time_diff"] = ((int)TimeSpan.FromTicks(DateTime.Now.Ticks - long.Parse(todays["started"])).TotalSeconds).ToString();
                todays["num_xp"] = Get(form, "xp");
                todays["num_damage"] = Get(form, "damage");
                todays["num_piety"] = Get(form, "piety");
                me["num_won"] = (int.Parse(me["num_won"]) + (victory ? 1 : 0)).ToString();
                me["num_streak"] = victory ? (int.Parse(me["num_streak"]) + 1).ToString() : "0";
                me["num_streak_best"] = Math.Max(int.Parse(me["num_streak"]), int.Parse(me["num_streak_best"])).ToString();
                return Token("Success");
            case "GetMyStats":
                if (me == null)
                {
                    return Token("NODATA");
                }
                return Lines(me, "num_streak", "num_streak_best", "num_streak_attempt", "num_attempted", "num_won", "last_played") + "current_date:" + Day(today) + "\n";
            case "GetTotalsPage":
                return Page(form, key, players.Values.Where(p => p["num_attempted"] != "0"), Get(form, "colSort", "num_won"),
                    new[] { "num_won", "num_streak", "num_streak_best" }, "num_won", "num_streak", "num_streak_best", "name_leaderboard");
            case "GetWeekdayPage":
                string day = Day(today.AddDays(int.Parse(Get(form, "dayOffset", "0"))));
                return Page(form, key, runs.Where(r => r["day"] == day), Get(form, "colSort", "victory"),
                    new[] { "victory", "num_xp", "num_damage", "num_piety" }, "victory", "seed", "preparations", "time_diff", "num_xp", "num_damage", "num_piety", "name_leaderboard");
        }
        return Token("invalid");
    }

    // Who asks: a platform id with its salted hash, or a user name with a password hash.
    static string PlayerKey(Dictionary<string, string> form)
    {
        if (Get(form, "user_name") != string.Empty && Get(form, "password_hash") != string.Empty)
        {
            return "user:" + form["user_name"];
        }
        string id = Get(form, "user_id_platform");
        if (id != string.Empty && Get(form, "password_hash_platform") == Token("LEADERBOARD_SALT_PLACEHOLDER" + id))
        {
            return "platform" + Get(form, "platform_id", "0") + ":" + id;
        }
        return null;
    }

    static Dictionary<string, string> Player(string key, Dictionary<string, string> form)
    {
        if (!players.ContainsKey(key))
        {
            players[key] = new Dictionary<string, string> {
                ["key"] = key, ["platform_user"] = Get(form, "user_id_platform"), ["name_leaderboard"] = string.Empty, ["last_played"] = DateTime.MinValue.ToString("yyyy-MM-dd"),
                ["num_streak"] = "0", ["num_streak_best"] = "0", ["num_streak_attempt"] = "0", ["num_attempted"] = "0", ["num_won"] = "0" };
        }
        return players[key];
    }

    // One page of rows sorted by the column (ties by the shorter time, unfinished last), ranks from 0; with friendIDs, only those
    // friends and the asker. Without rankOffset the page is the asker's own.
    static string Page(Dictionary<string, string> form, string key, IEnumerable<Dictionary<string, string>> rows, string column, string[] columns, params string[] fields)
    {
        if (!columns.Contains(column))
        {
            return Token("invalid");
        }
        string[] friends = Get(form, "friendIDs[]").Split(',', StringSplitOptions.RemoveEmptyEntries);
        List<Dictionary<string, string>> board = rows
            .Where(r => !form.ContainsKey("friendIDs[]") || r["key"] == key || friends.Contains(players[r["key"]]["platform_user"]))
            .OrderByDescending(r => int.Parse(r[column])).ThenBy(r => (uint)int.Parse(Field(r, "time_diff"))).ToList();
        int myRank = board.FindIndex(r => r["key"] == key);
        int offset = int.Parse(Get(form, "rankOffset", (Math.Max(myRank, 0) / pageSize * pageSize).ToString()));
        StringBuilder reply = new StringBuilder((myRank >= 0 ? "myRank:" + myRank + "\n" : string.Empty) + "totalRanks:" + board.Count + "\n");
        for (int i = Math.Max(offset, 0); i < board.Count && i < offset + pageSize; i++)
        {
            reply.Append("!NEWLINE!rank:" + i + "\n" + Lines(board[i], fields));
        }
        return reply.ToString();
    }

    static string Lines(Dictionary<string, string> row, params string[] fields)
    {
        return string.Concat(fields.Select(f => f + ":" + Field(row, f) + "\n"));
    }

    // A run's own field, else its player's (the name); a time a player row lacks counts as 0.
    static string Field(Dictionary<string, string> row, string field)
    {
        return row.ContainsKey(field) ? row[field] : players[row["key"]].GetValueOrDefault(field, "0");
    }

    static string Day(DateTime day)
    {
        return day.ToString("yyyy-MM-dd");
    }

    static string Get(Dictionary<string, string> form, string name, string otherwise = "")
    {
        return form.TryGetValue(name, out string value) && value != string.Empty ? value : otherwise;
    }
}
