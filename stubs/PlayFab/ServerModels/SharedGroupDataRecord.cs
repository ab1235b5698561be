// Stand-in for ServerModels.SharedGroupDataRecord of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class SharedGroupDataRecord
    {
    }
}
