// Stand-in for ClientModels.UnlockContainerInstanceRequest of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.ClientModels
{
    public class UnlockContainerInstanceRequest
    {
        public string CatalogVersion;
        public string CharacterId;
        public string ContainerItemInstanceId;
        public string KeyItemInstanceId;
    }
}
