// Part of the plain stand-in of the ManagedSteam library: callback data, in a class so `using ManagedSteam;` reaches it.
using ManagedSteam.SteamTypes;

namespace ManagedSteam
{
    public static class CallbackStructures
    {
        public struct UserStatsReceived
        {
            internal UserStatsReceived(GameID gameID, Result result)
            {
                GameID = gameID;
                Result = result;
            }

            public GameID GameID { get; }
            public Result Result { get; }
        }

        public struct UserStatsStored
        {
            internal UserStatsStored(GameID gameID, Result result)
            {
                GameID = gameID;
                Result = result;
            }

            public GameID GameID { get; }
            public Result Result { get; }
        }
    }
}
