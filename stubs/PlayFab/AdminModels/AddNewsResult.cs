// Stand-in for AdminModels.AddNewsResult of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class AddNewsResult
    {
        public string NewsId;
    }
}
