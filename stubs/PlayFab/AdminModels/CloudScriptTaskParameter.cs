// Stand-in for AdminModels.CloudScriptTaskParameter of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class CloudScriptTaskParameter
    {
        public object Argument;
        public string FunctionName;
    }
}
