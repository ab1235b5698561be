// Stand-in for AdminModels.Conditionals of the PlayFab SDK, which is not available
// here: only the values that src/ uses.
namespace PlayFab.AdminModels
{
    public enum Conditionals
    {
        False,
        True
    }
}
