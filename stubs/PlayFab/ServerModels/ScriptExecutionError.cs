// Stand-in for ServerModels.ScriptExecutionError of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class ScriptExecutionError
    {
        public string StackTrace;
    }
}
