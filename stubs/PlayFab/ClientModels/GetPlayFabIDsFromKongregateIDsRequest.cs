// Stand-in for ClientModels.GetPlayFabIDsFromKongregateIDsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetPlayFabIDsFromKongregateIDsRequest
    {
        public List<string> KongregateIDs;
    }
}
