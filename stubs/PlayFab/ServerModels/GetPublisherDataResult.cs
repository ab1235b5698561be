// Stand-in for ServerModels.GetPublisherDataResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GetPublisherDataResult
    {
        public Dictionary<string, string> Data;
    }
}
