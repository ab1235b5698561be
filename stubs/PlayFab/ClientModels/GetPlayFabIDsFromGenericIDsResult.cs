// Stand-in for ClientModels.GetPlayFabIDsFromGenericIDsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetPlayFabIDsFromGenericIDsResult
    {
        public List<GenericPlayFabIdPair> Data;
    }
}
