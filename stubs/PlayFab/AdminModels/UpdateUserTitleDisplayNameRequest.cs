// Stand-in for AdminModels.UpdateUserTitleDisplayNameRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class UpdateUserTitleDisplayNameRequest
    {
        public string DisplayName;
        public string PlayFabId;
    }
}
