// Stand-in for ServerModels.ItemGrant of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class ItemGrant
    {
        public string Annotation;
        public string CharacterId;
        public Dictionary<string, string> Data;
        public string ItemId;
        public List<string> KeysToRemove;
        public string PlayFabId;
    }
}
