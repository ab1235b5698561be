// Stand-in for ClientModels.CreateSharedGroupResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class CreateSharedGroupResult
    {
        public string SharedGroupId;
    }
}
