// Stand-in for ServerModels.GetUserDataRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GetUserDataRequest
    {
        public uint IfChangedFromDataVersion;
        public List<string> Keys;
        public string PlayFabId;
    }
}
