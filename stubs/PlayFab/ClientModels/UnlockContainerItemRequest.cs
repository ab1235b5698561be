// Stand-in for ClientModels.UnlockContainerItemRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class UnlockContainerItemRequest
    {
        public string CatalogVersion;
        public string CharacterId;
        public string ContainerItemId;
    }
}
