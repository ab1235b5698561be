// Stand-in for ClientModels.GetPlayFabIDsFromTwitchIDsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetPlayFabIDsFromTwitchIDsResult
    {
        public List<TwitchPlayFabIdPair> Data;
    }
}
