// Stand-in for AdminModels.UpdateCatalogItemsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class UpdateCatalogItemsRequest
    {
        public List<CatalogItem> Catalog;
        public string CatalogVersion;
    }
}
