// Stand-in for AdminModels.GetCloudScriptRevisionResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System;
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class GetCloudScriptRevisionResult
    {
        public DateTime CreatedAt;
        public List<CloudScriptFile> Files;
        public bool IsPublished;
        public int Revision;
        public int Version;
    }
}
