// Stand-in for ClientModels.GetPublisherDataResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetPublisherDataResult
    {
        public Dictionary<string, string> Data;
    }
}
