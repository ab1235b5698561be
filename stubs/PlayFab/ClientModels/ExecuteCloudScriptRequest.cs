// Stand-in for ClientModels.ExecuteCloudScriptRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class ExecuteCloudScriptRequest
    {
        public string FunctionName;
        public object FunctionParameter;
        public bool GeneratePlayStreamEvent;
        public CloudScriptRevisionOption RevisionSelection;
        public int SpecificRevision;
    }
}
