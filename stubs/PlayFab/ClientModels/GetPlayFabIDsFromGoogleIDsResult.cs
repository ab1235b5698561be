// Stand-in for ClientModels.GetPlayFabIDsFromGoogleIDsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetPlayFabIDsFromGoogleIDsResult
    {
        public List<GooglePlayFabIdPair> Data;
    }
}
