// Stand-in for AdminModels.GetPlayerTagsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class GetPlayerTagsResult
    {
        public string PlayFabId;
        public List<string> Tags;
    }
}
