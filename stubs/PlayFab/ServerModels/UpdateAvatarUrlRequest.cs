// Stand-in for ServerModels.UpdateAvatarUrlRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ServerModels
{
    public class UpdateAvatarUrlRequest
    {
        public string ImageUrl;
        public string PlayFabId;
    }
}
