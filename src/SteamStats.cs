/*
 * Keeps a local cache of the user's integer Steam stats for this game and writes changes through
 * the ManagedSteam stats interface. The first instance to Start registers the callbacks, requests
 * current values and seeds fourteen stat codes with 0. UserStatsReceived then overwrites the cache
 * with server values, and AccumulateStat adds to a cached value and sets it on Steam.
 */
using UnityEngine;
using ManagedSteam;
using System.Collections.Generic;
using System.Xml.Serialization;
using ManagedSteam.SteamTypes;
using Ionic.Zip;

public class SteamStats : MonoBehaviour
{
    Dictionary<string, int> statList;

    static SteamStats myInstance;
    public static SteamStats StatsInstance
    {
        get { return myInstance; }
    }

    private void Start()
    {

        // Only the first instance becomes StatsInstance, and only if Steam started. A later
        // instance, or one started without Steam, never creates statList.
        if (myInstance == null)
        {
            if (Steamworks.SteamInterface == null)
            {
                Debug.LogError("SteamInterface startup failed!");
                return;
            }
            IStats stats = Steamworks.SteamInterface.Stats;
            stats.UserStatsReceived += UserStatsReceived;
            stats.UserStatsStored += UserStatsStored;
            // Request user's stats.
            stats.RequestCurrentStats();


            statList = new Dictionary<string, int>();

            statList.Add("DungeonWin", 0);
            statList.Add("DungeonStart", 0);
            statList.Add("DungeonRetire", 0);
            statList.Add("LockerPrep", 0);
            statList.Add("PotionPrep", 0);
            statList.Add("Preparation", 0);
            statList.Add("ShopItemBought", 0);
            statList.Add("GodWorship", 0);
            statList.Add("GodBoon", 0);
            statList.Add("GoldEarned", 0);
            statList.Add("GoldSpent", 0);
            statList.Add("DungeonTime", 0);
            statList.Add("EnemyKill", 0);
            statList.Add("BossKill", 0);

            myInstance = this;
        }
    }

    void UserStatsReceived(CallbackStructures.UserStatsReceived value)
    {

        // Ignores callbacks for other app IDs or for users not subscribed to the app. Cached
        // values stay at 0 or at whatever they last held.
        if (value.GameID.AsUInt64 != Steamworks.SteamInterface.AppID.AsUInt64 || !Steamworks.SteamInterface.Apps.IsSubscribed())
            return;

        if (value.Result != Result.OK)
        {
            Debug.LogError("Failed to download stats.");
            return;
        }

        IStats stats = Steamworks.SteamInterface.Stats;
        // Iterates over a copy of the keys, because assigning through the indexer while
        // enumerating statList.Keys would throw.
        List<string> statCodes = new List<string>(statList.Keys);
        foreach (string statCode in statCodes)
        {
            int current;
            if (stats.GetStat(statCode, out current))
            {
                statList[statCode] = current;
            }
            else
                Debug.LogWarning("Failed to read authTicket: " + statCode);
        }
    }



    private void UserStatsStored(CallbackStructures.UserStatsStored value)
    {
        if (value.GameID.AsUInt64 == Steamworks.SteamInterface.AppID.AsUInt64 && value.Result != Result.OK)
            Debug.LogWarning("Failed to save stats to the server.");
    }

    public void AccumulateStat(string _statCode, int _changeNum)
    {
        // The code must be one of the seeded keys, or the indexer throws KeyNotFoundException.
        // Example: cached DungeonWin 4 with change 1 sets 5 on Steam and in the cache. The cache
        // is updated even when SetStat fails.
        int stat = statList[_statCode];
        stat += _changeNum;
        if (!Steamworks.SteamInterface.Stats.SetStat(_statCode, stat))
            Debug.LogWarning("Failed to write authTicket: " + _statCode);
        statList[_statCode] = stat;
    }


}
