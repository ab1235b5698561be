// Stand-in for AdminModels.CatalogItemBundleInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class CatalogItemBundleInfo
    {
        public List<string> BundledItems;
        public List<string> BundledResultTables;
        public Dictionary<string, uint> BundledVirtualCurrencies;
    }
}
