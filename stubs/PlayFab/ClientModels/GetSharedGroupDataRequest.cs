// Stand-in for ClientModels.GetSharedGroupDataRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetSharedGroupDataRequest
    {
        public bool GetMembers;
        public List<string> Keys;
        public string SharedGroupId;
    }
}
