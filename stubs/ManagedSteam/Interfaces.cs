// Part of the plain stand-in of the ManagedSteam library: the interfaces Steam hands out.
using System;
using ManagedSteam.SteamTypes;

namespace ManagedSteam
{
    public interface IApps
    {
        bool IsSubscribed();
        bool IsSubscribedApp(AppID appID);
    }

    public interface IUser
    {
        SteamID GetSteamID();
        UserDataFolder GetUserDataFolder();
    }

    public interface IFriends
    {
        int GetFriendCount(FriendFlags flags);
        SteamID GetFriendByIndex(int index, FriendFlags flags);
        void ActivateGameOverlayToStore(AppID appID, OverlayToStoreFlag flag);
    }

    public interface IStats
    {
        Action<CallbackStructures.UserStatsReceived> UserStatsReceived { get; set; }
        Action<CallbackStructures.UserStatsStored> UserStatsStored { get; set; }

        bool RequestCurrentStats();
        bool GetStat(string name, out int value);
        bool SetStat(string name, int value);
        bool GetAchievement(string name, out bool achieved);
        bool SetAchievement(string name);
        bool IndicateAchievementProgress(string name, uint currentProgress, uint maxProgress);
        bool StoreStats();
    }

    public interface IUtils
    {
        bool IsOverlayEnabled();
        void SetOverlayNotificationPosition(NotificationPosition position);
    }
}
