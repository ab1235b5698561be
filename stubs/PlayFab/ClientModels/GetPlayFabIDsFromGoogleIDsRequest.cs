// Stand-in for ClientModels.GetPlayFabIDsFromGoogleIDsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetPlayFabIDsFromGoogleIDsRequest
    {
        public List<string> GoogleIDs;
    }
}
