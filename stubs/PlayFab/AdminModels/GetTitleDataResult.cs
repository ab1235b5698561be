// Stand-in for AdminModels.GetTitleDataResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class GetTitleDataResult
    {
        public Dictionary<string, string> Data;
    }
}
