// Part of the plain stand-in of the ManagedSteam library: what the interfaces do, kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using ManagedSteam.SteamTypes;

namespace ManagedSteam
{
    internal sealed class StandInApps : IApps
    {
        readonly Steam steam;

        internal StandInApps(Steam steam)
        {
            this.steam = steam;
        }

        // Ownership of the running app; false unless a test sets it.
        internal bool Subscribed { get; set; }

        public bool IsSubscribed()
        {
            return Subscribed;
        }

        // Only the running app can be owned, and only when a test says so.
        public bool IsSubscribedApp(AppID appID)
        {
            // Steam answers for any app id, such as DLC. This stub gives false for every id but
            // the running app's.
            return appID.AsUInt64 == steam.AppID.AsUInt64 && Subscribed;
        }
    }

    internal sealed class StandInUser : IUser
    {
        readonly SteamID steamID;
        readonly ulong id;

        internal StandInUser(ulong id)
        {
            this.id = id;
            steamID = new SteamID(id);
        }

        public SteamID GetSteamID()
        {
            return steamID;
        }

        // ~/.steam-standin/<id>, created when asked for.
        public UserDataFolder GetUserDataFolder()
        {
            string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            string path = Path.Combine(home, ".steam-standin", id.ToString());
            Directory.CreateDirectory(path);
            return new UserDataFolder(path);
        }
    }

    internal sealed class StandInFriends : IFriends
    {
        readonly List<SteamID> friends = new List<SteamID>();

        internal StandInFriends(IList<ulong> friendIDs)
        {
            foreach (ulong friendID in friendIDs)
            {
                friends.Add(new SteamID(friendID));
            }
        }

        // Every store page asked for, in order.
        public int GetFriendCount(FriendFlags flags)
        {
            if ((flags & FriendFlags.Immediate) == 0)
            {
                return 0;
            }
            return friends.Count;
        }

        // An index out of range gives the invalid id 0, as Steam does.
        public SteamID GetFriendByIndex(int index, FriendFlags flags)
        {
            if ((flags & FriendFlags.Immediate) == 0 || index < 0 || index >= friends.Count)
            {
                return new SteamID(0);
            }
            return friends[index];
        }

        public void ActivateGameOverlayToStore(AppID appID, OverlayToStoreFlag flag)
        {
            // Only logs here. Steam opens its overlay on that app's store page.
            Console.WriteLine("steam-overlay: store " + appID.AsUInt64);
        }
    }

    // Any stat or achievement name exists, starting at 0 / not achieved.
    internal sealed class StandInStats : IStats
    {
        readonly Steam steam;
        readonly Dictionary<string, int> stats = new Dictionary<string, int>();
        readonly Dictionary<string, bool> achievements = new Dictionary<string, bool>();

        internal StandInStats(Steam steam)
        {
            this.steam = steam;
        }

        public Action<CallbackStructures.UserStatsReceived> UserStatsReceived { get; set; }
        public Action<CallbackStructures.UserStatsStored> UserStatsStored { get; set; }

        public bool RequestCurrentStats()
        {
            if (!steam.IsAvailable)
            {
                return false;
            }
            steam.Queue(() =>
            {
                if (UserStatsReceived != null)
                {
                    UserStatsReceived(new CallbackStructures.UserStatsReceived(new GameID(steam.AppID.AsUInt64), Result.OK));
                }
            });
            return true;
        }

        public bool GetStat(string name, out int value)
        {
            value = 0;
            // Works before RequestCurrentStats is answered, whereas Steam returns false until the
            // user's stats have arrived.
            if (!steam.IsAvailable || string.IsNullOrEmpty(name))
            {
                return false;
            }
            stats.TryGetValue(name, out value);
            return true;
        }

        public bool SetStat(string name, int value)
        {
            if (!steam.IsAvailable || string.IsNullOrEmpty(name))
            {
                return false;
            }
            stats[name] = value;
            return true;
        }

        public bool GetAchievement(string name, out bool achieved)
        {
            achieved = false;
            if (!steam.IsAvailable || string.IsNullOrEmpty(name))
            {
                return false;
            }
            achievements.TryGetValue(name, out achieved);
            return true;
        }

        public bool SetAchievement(string name)
        {
            if (!steam.IsAvailable || string.IsNullOrEmpty(name))
            {
                return false;
            }
            achievements[name] = true;
            return true;
        }

        // Shows progress only; fails for an achievement already held or progress not below the goal.
        public bool IndicateAchievementProgress(string name, uint currentProgress, uint maxProgress)
        {
            bool achieved;
            if (!GetAchievement(name, out achieved) || achieved || currentProgress >= maxProgress)
            {
                return false;
            }
            Console.WriteLine("steam-progress: " + name + " " + currentProgress + "/" + maxProgress);
            return true;
        }

        public bool StoreStats()
        {
            if (!steam.IsAvailable)
            {
                return false;
            }
            steam.Queue(() =>
            {
                if (UserStatsStored != null)
                {
                    UserStatsStored(new CallbackStructures.UserStatsStored(new GameID(steam.AppID.AsUInt64), Result.OK));
                }
            });
            return true;
        }
    }

    internal sealed class StandInUtils : IUtils
    {
        // The last position set; Steam's own default is the bottom right.
        internal NotificationPosition? NotificationPosition { get; private set; }

        public bool IsOverlayEnabled()
        {
            // Fixed false here. Steam returns true while its overlay is enabled.
            return false;
        }

        public void SetOverlayNotificationPosition(NotificationPosition position)
        {
            NotificationPosition = position;
        }
    }
}
