// Stand-in for ServerModels.SendCustomAccountRecoveryEmailResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class SendCustomAccountRecoveryEmailResult
    {
    }
}
