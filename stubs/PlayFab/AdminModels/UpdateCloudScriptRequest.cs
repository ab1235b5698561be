// Stand-in for AdminModels.UpdateCloudScriptRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class UpdateCloudScriptRequest
    {
        public string DeveloperPlayFabId;
        public List<CloudScriptFile> Files;
        public bool Publish;
    }
}
