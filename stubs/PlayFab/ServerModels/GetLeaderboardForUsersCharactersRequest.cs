// Stand-in for ServerModels.GetLeaderboardForUsersCharactersRequest of the PlayFab SDK, which is not available here: only the members
// that src/ uses.
using System;
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GetLeaderboardForUsersCharactersRequest
    {
        public int MaxResultsCount;
        public string PlayFabId;
        public string StatisticName;
    }
}
