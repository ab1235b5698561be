// Stand-in for ServerModels.ExecuteCloudScriptServerRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class ExecuteCloudScriptServerRequest
    {
        public string PlayFabId;
        public string FunctionName;
        public object FunctionParameter;
        public bool GeneratePlayStreamEvent;
        public CloudScriptRevisionOption RevisionSelection;
        public int SpecificRevision;
    }
}
