// Stand-in for AdminModels.CreateActionsOnPlayerSegmentTaskRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class CreateActionsOnPlayerSegmentTaskRequest
    {
        public string Description;
        public bool IsActive;
        public string Name;
        public ActionsOnPlayersInSegmentTaskParameter Parameter;
        public string Schedule;
    }
}
