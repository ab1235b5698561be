// Stand-in for AdminModels.NameIdentifier of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class NameIdentifier
    {
        public string Id;
        public string Name;
    }
}
