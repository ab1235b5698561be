// Stand-in for ClientModels.GetPlayFabIDsFromKongregateIDsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetPlayFabIDsFromKongregateIDsResult
    {
        public List<KongregatePlayFabIdPair> Data;
    }
}
