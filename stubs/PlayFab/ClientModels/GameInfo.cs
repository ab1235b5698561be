// Stand-in for ClientModels.GameInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GameInfo
    {
        public string BuildVersion;
        public string GameMode;
        public string GameServerStateEnum;
        public string LobbyID;
        public int? MaxPlayers;
        public List<string> PlayerUserIds;
        public Region? Region;
        public uint RunTime;
        public string StatisticName;
    }
}
