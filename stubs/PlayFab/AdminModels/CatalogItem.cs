// Stand-in for AdminModels.CatalogItem of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class CatalogItem
    {
        public CatalogItemBundleInfo Bundle;
        public bool CanBecomeCharacter;
        public string CatalogVersion;
        public CatalogItemConsumableInfo Consumable;
        public CatalogItemContainerInfo Container;
        public string CustomData;
        public string Description;
        public string DisplayName;
        public bool IsStackable;
        public bool IsTradable;
        public string ItemClass;
        public string ItemId;
        public string ItemImageUrl;
        public Dictionary<string, uint> RealCurrencyPrices;
        public List<string> Tags;
        public Dictionary<string, uint> VirtualCurrencyPrices;
    }
}
