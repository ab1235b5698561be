// Stand-in for AdminModels.GetCloudScriptVersionsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class GetCloudScriptVersionsResult
    {
        public List<CloudScriptVersionStatus> Versions;
    }
}
