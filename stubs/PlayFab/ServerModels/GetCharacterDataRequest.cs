// Stand-in for ServerModels.GetCharacterDataRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GetCharacterDataRequest
    {
        public string CharacterId;
        public uint IfChangedFromDataVersion;
        public List<string> Keys;
        public string PlayFabId;
    }
}
