// Stand-in for ClientModels.CreateSharedGroupRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class CreateSharedGroupRequest
    {
        public string SharedGroupId;
    }
}
