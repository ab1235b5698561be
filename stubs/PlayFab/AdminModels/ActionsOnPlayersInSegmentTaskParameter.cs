// Stand-in for AdminModels.ActionsOnPlayersInSegmentTaskParameter of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class ActionsOnPlayersInSegmentTaskParameter
    {
        public string ActionId;
        public string SegmentId;
    }
}
