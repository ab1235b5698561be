// Stand-in for AdminModels.DeleteContentRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class DeleteContentRequest
    {
        public string Key;
    }
}
