// Stand-in for AdminModels.ListVirtualCurrencyTypesResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class ListVirtualCurrencyTypesResult
    {
        public List<VirtualCurrencyData> VirtualCurrencies;
    }
}
