// Stand-in for ClientModels.ScriptExecutionError of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class ScriptExecutionError
    {
        public string StackTrace;
    }
}
