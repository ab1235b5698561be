// Stand-in for AdminModels.GameModeInfo of the PlayFab SDK, which is not available here:
// only the members that src/ uses.
namespace PlayFab.AdminModels
{
    public class GameModeInfo
    {
        public string Gamemode;
        public uint MaxPlayerCount;
        public uint MinPlayerCount;
    }
}
