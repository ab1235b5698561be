// Stand-in for ServerModels.UpdateUserInventoryItemDataRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class UpdateUserInventoryItemDataRequest
    {
        public string CharacterId;
        public Dictionary<string, string> Data;
        public string ItemInstanceId;
        public List<string> KeysToRemove;
        public string PlayFabId;
    }
}
