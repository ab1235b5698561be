// Stand-in for AdminModels.UpdatePlayerStatisticDefinitionResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class UpdatePlayerStatisticDefinitionResult
    {
        public PlayerStatisticDefinition Statistic;
    }
}
