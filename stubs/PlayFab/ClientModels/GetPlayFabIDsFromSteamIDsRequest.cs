// Stand-in for ClientModels.GetPlayFabIDsFromSteamIDsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetPlayFabIDsFromSteamIDsRequest
    {
        public List<string> SteamStringIDs;
    }
}
