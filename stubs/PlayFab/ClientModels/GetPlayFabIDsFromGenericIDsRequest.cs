// Stand-in for ClientModels.GetPlayFabIDsFromGenericIDsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetPlayFabIDsFromGenericIDsRequest
    {
        public List<GenericServiceId> GenericIDs;
    }
}
