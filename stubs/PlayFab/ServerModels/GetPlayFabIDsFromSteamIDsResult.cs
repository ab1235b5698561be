// Stand-in for ServerModels.GetPlayFabIDsFromSteamIDsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GetPlayFabIDsFromSteamIDsResult
    {
        public List<SteamPlayFabIdPair> Data;
    }
}
