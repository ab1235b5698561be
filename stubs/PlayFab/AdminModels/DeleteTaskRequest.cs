// Stand-in for AdminModels.DeleteTaskRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class DeleteTaskRequest
    {
        public NameIdentifier Identifier;
    }
}
