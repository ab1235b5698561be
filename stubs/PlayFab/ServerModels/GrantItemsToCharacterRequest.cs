// Stand-in for ServerModels.GrantItemsToCharacterRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GrantItemsToCharacterRequest
    {
        public string Annotation;
        public string CatalogVersion;
        public string CharacterId;
        public List<string> ItemIds;
        public string PlayFabId;
    }
}
