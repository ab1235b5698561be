// Stand-in for ClientModels.CatalogItem of the PlayFab SDK, which is not available here: only the members
// that src/ uses.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class CatalogItem
    {
        public bool CanBecomeCharacter;
        public string CatalogVersion;
        public string ItemClass;
        public string ItemId;
        public string ItemImageUrl;
        public bool IsStackable;
        public bool IsTradable;
        public List<string> Tags;
    }
}
