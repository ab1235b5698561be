// Stand-in for ServerModels.SubtractCharacterVirtualCurrencyRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class SubtractCharacterVirtualCurrencyRequest
    {
        public int Amount;
        public string CharacterId;
        public string PlayFabId;
        public string VirtualCurrency;
    }
}
