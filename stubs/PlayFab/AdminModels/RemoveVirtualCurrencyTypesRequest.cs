// Stand-in for AdminModels.RemoveVirtualCurrencyTypesRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class RemoveVirtualCurrencyTypesRequest
    {
        public List<VirtualCurrencyData> VirtualCurrencies;
    }
}
