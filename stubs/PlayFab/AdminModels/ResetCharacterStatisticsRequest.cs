// Stand-in for AdminModels.ResetCharacterStatisticsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class ResetCharacterStatisticsRequest
    {
        public string CharacterId;
        public string PlayFabId;
    }
}
