// Stand-in for AdminModels.GetUserBansRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class GetUserBansRequest
    {
        public string PlayFabId;
    }
}
