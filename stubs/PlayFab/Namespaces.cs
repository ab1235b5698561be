// Stand-ins for namespaces of the PlayFab SDK that src/ names only in using lines.
namespace PlayFab.Internal
{
    internal static class Namespace
    {
    }
}

namespace PlayFab.SharedModels
{
    internal static class Namespace
    {
    }
}

namespace PlayFab.ExtensionMyMessageBox
{
    internal static class Namespace
    {
    }
}
