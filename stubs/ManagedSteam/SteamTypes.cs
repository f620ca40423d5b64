// Part of the plain stand-in of the ManagedSteam library: the value types and enums of ManagedSteam.SteamTypes.
using System;

namespace ManagedSteam.SteamTypes
{
    public struct AppID
    {
        readonly uint value;

        public AppID(uint value)
        {
            this.value = value;
        }

        public ulong AsUInt64
        {
            get { return value; }
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    public struct GameID
    {
        readonly ulong value;

        internal GameID(ulong value)
        {
            this.value = value;
        }

        public ulong AsUInt64
        {
            get { return value; }
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    public struct SteamID
    {
        readonly ulong value;

        internal SteamID(ulong value)
        {
            this.value = value;
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    public sealed class UserDataFolder
    {
        internal UserDataFolder(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }

    public enum Result
    {
        OK = 1,
    }

    [Flags]
    public enum FriendFlags
    {
        Immediate = 0x04,
    }

    public enum OverlayToStoreFlag
    {
        None = 0,
    }

    public enum NotificationPosition
    {
        BottomLeft = 2,
    }
}
