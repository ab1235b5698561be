// Stand-in for ServerModels.AddCharacterVirtualCurrencyRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class AddCharacterVirtualCurrencyRequest
    {
        public int Amount;
        public string CharacterId;
        public string PlayFabId;
        public string VirtualCurrency;
    }
}
