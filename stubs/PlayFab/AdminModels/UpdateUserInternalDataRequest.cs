// Stand-in for AdminModels.UpdateUserInternalDataRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class UpdateUserInternalDataRequest
    {
        public Dictionary<string, string> Data;
        public List<string> KeysToRemove;
        public string PlayFabId;
    }
}
