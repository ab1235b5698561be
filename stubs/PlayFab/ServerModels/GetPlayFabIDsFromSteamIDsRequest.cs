// Stand-in for ServerModels.GetPlayFabIDsFromSteamIDsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GetPlayFabIDsFromSteamIDsRequest
    {
        public List<string> SteamStringIDs;
    }
}
