// Stand-in for ServerModels.UpdateUserDataResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class UpdateUserDataResult
    {
        public uint DataVersion;
    }
}
