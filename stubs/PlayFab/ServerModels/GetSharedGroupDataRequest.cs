// Stand-in for ServerModels.GetSharedGroupDataRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GetSharedGroupDataRequest
    {
        public bool GetMembers;
        public List<string> Keys;
        public string SharedGroupId;
    }
}
