// Stand-in for ServerModels.LogStatement of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class LogStatement
    {
        public object Data;
        public string Level;
        public string Message;
    }
}
