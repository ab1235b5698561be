// Stand-in for AdminModels.AddVirtualCurrencyTypesRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public class AddVirtualCurrencyTypesRequest
    {
        public List<VirtualCurrencyData> VirtualCurrencies;
    }
}
