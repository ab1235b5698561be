// Stand-in for ClientModels.GetStoreItemsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetStoreItemsResult
    {
        public List<StoreItem> Store;
    }
}
