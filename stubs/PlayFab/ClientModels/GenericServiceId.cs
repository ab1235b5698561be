// Stand-in for ClientModels.GenericServiceId of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class GenericServiceId
    {
        public string ServiceName;
        public string UserId;
    }
}
