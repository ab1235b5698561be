// Stand-in for ServerModels.GetCharacterStatisticsRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class GetCharacterStatisticsRequest
    {
        public string CharacterId;
        public string PlayFabId;
    }
}
