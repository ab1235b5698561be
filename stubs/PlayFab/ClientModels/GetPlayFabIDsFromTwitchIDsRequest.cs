// Stand-in for ClientModels.GetPlayFabIDsFromTwitchIDsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetPlayFabIDsFromTwitchIDsRequest
    {
        public List<string> TwitchIds;
    }
}
