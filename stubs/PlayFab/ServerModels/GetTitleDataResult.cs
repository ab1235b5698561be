// Stand-in for ServerModels.GetTitleDataResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GetTitleDataResult
    {
        public Dictionary<string, string> Data;
    }
}
