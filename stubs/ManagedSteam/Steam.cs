// Part of the plain stand-in of the ManagedSteam library: Steam, the wrapper's main class.
using System;
using System.Collections.Generic;
using ManagedSteam.SteamTypes;

namespace ManagedSteam
{
    public sealed class Steam
    {
        readonly List<Action> pending = new List<Action>();

        internal Steam(uint appID, ulong steamID, IList<ulong> friendIDs)
        {
            AppID = new AppID(appID);
            Apps = new StandInApps(this);
            User = new StandInUser(steamID);
            Friends = new StandInFriends(friendIDs);
            Stats = new StandInStats(this);
            Utils = new StandInUtils();
            IsAvailable = true;
        }

        public AppID AppID { get; }
        public bool IsAvailable { get; private set; }
        public IApps Apps { get; }
        public IUser User { get; }
        public IFriends Friends { get; }
        public IStats Stats { get; }
        public IUtils Utils { get; }

        // Null unless the setting STEAM_STANDIN is "1", as when Steam is not running.
        public static Steam Initialize()
        {
            if (Environment.GetEnvironmentVariable("STEAM_STANDIN") != "1")
            {
                return null;
            }
            uint appID = (uint)ReadNumber("STEAM_APPID", Environment.GetEnvironmentVariable("STEAM_APPID"), uint.MaxValue);
            ulong steamID = ReadNumber("STEAM_ID", Environment.GetEnvironmentVariable("STEAM_ID"), ulong.MaxValue);
            List<ulong> friendIDs = new List<ulong>();
            string friends = Environment.GetEnvironmentVariable("STEAM_FRIENDS");
            if (!string.IsNullOrWhiteSpace(friends))
            {
                foreach (string friend in friends.Split(','))
                {
                    if (friend.Trim().Length > 0)
                    {
                        friendIDs.Add(ReadNumber("STEAM_FRIENDS", friend, ulong.MaxValue));
                    }
                }
            }
            return new Steam(appID, steamID, friendIDs);
        }

        // Delivers the callbacks queued before this call; those queued meanwhile wait for the next one.
        public void Update()
        {
            if (!IsAvailable)
            {
                return;
            }
            List<Action> due = new List<Action>(pending);
            pending.Clear();
            foreach (Action callback in due)
            {
                callback();
            }
        }

        public void Shutdown()
        {
            pending.Clear();
            IsAvailable = false;
        }

        internal void Queue(Action callback)
        {
            pending.Add(callback);
        }

        static ulong ReadNumber(string setting, string text, ulong max)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return 0;
            }
            ulong value;
            if (!ulong.TryParse(text.Trim(), out value) || value > max)
            {
                throw new FormatException(setting + " must hold whole numbers up to " + max + ", not '" + text + "'");
            }
            return value;
        }
    }
}
