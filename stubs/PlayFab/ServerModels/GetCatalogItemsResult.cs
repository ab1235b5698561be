// Stand-in for ServerModels.GetCatalogItemsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public class GetCatalogItemsResult
    {
        public List<CatalogItem> Catalog;
    }
}
