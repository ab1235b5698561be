// Stand-in for ClientModels.UpdateUserTitleDisplayNameResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class UpdateUserTitleDisplayNameResult
    {
        public string DisplayName;
    }
}
