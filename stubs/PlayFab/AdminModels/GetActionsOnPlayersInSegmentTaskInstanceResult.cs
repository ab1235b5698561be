// Stand-in for AdminModels.GetActionsOnPlayersInSegmentTaskInstanceResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class GetActionsOnPlayersInSegmentTaskInstanceResult
    {
        public ActionsOnPlayersInSegmentTaskParameter Parameter;
        public ActionsOnPlayersInSegmentTaskSummary Summary;
    }
}
