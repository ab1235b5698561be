// Stand-in for ClientModels.GetTitleDataResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetTitleDataResult
    {
        public Dictionary<string, string> Data;
    }
}
