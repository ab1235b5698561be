// Stand-in for ClientModels.GetPlayFabIDsFromGameCenterIDsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetPlayFabIDsFromGameCenterIDsResult
    {
        public List<GameCenterPlayFabIdPair> Data;
    }
}
