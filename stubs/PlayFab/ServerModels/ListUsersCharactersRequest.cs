// Stand-in for ServerModels.ListUsersCharactersRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class ListUsersCharactersRequest
    {
        public string PlayFabId;
    }
}
