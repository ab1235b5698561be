// Stand-in for ClientModels.GetCharacterDataResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetCharacterDataResult
    {
        public string CharacterId;
        public Dictionary<string, UserDataRecord> Data;
        public uint DataVersion;
    }
}
