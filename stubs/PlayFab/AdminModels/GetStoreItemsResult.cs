// Stand-in for AdminModels.GetStoreItemsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class GetStoreItemsResult
    {
        public List<StoreItem> Store;
    }
}
