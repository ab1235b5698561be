// Stand-in for ClientModels.GetPlayFabIDsFromGameCenterIDsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetPlayFabIDsFromGameCenterIDsRequest
    {
        public List<string> GameCenterIDs;
    }
}
