// Stand-in for ClientModels.LinkCustomIDRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class LinkCustomIDRequest
    {
        public string CustomId;
    }
}
