// Stand-in for ServerModels.CreateSharedGroupRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class CreateSharedGroupRequest
    {
        public string SharedGroupId;
    }
}
