// Stand-in for AdminModels.ListBuildsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class ListBuildsResult
    {
        public List<GetServerBuildInfoResult> Builds;
    }
}
