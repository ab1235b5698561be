// Stand-in for ServerModels.GetUserAccountInfoRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class GetUserAccountInfoRequest
    {
        public string PlayFabId;
    }
}
