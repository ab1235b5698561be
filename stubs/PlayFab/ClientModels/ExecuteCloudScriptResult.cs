// Stand-in for ClientModels.ExecuteCloudScriptResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class ExecuteCloudScriptResult
    {
        public int APIRequestsIssued;
        public ScriptExecutionError Error;
        public double ExecutionTimeSeconds;
        public string FunctionName;
        public object FunctionResult;
        public int HttpRequestsIssued;
        public List<LogStatement> Logs;
        public long MemoryConsumedBytes;
        public int Revision;
    }
}
