// Stand-in for ServerModels.RevokeAllBansForUserRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class RevokeAllBansForUserRequest
    {
        public string PlayFabId;
    }
}
