// Stand-in for ClientModels.LogStatement of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class LogStatement
    {
        public object Data;
        public string Level;
        public string Message;
    }
}
